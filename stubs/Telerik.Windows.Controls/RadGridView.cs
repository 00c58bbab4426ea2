// Stand-in for the Telerik WPF controls, written from this program's calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A DataGrid that shows only its bound items, each in a GridViewRow.
    /// </summary>
    public class RadGridView : DataGrid
    {
        public RadGridView()
        {
            this.CanUserAddRows = false;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }
    }

    public class GridViewRow : DataGridRow
    {
    }
}
