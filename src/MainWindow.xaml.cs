/*
 * Sets up Telerik drag-and-drop from elements under the window's Grid into an initially empty
 * DestinationList. OnDragQuery approves the drag and packs the dragged element's DataContext into
 * a DataObject payload, OnDropQuery accepts the drop, and OnDropInfo, once the drop completes,
 * reads the Item back and appends it to DestinationList's collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls.DragDrop;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Ten Items with IDs 0 through 9 become the window's data context.
            this.DataContext = new System.Collections.ObjectModel.ObservableCollection<Item>(
                Enumerable.Range(0, 10).Select(c => new Item{ID=c}));

            DestinationList.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<Item>();
            // A drag may start anywhere under Grid, but drop handlers are registered only on
            // DestinationList.
            RadDragAndDropManager.AddDragQueryHandler(this.Grid, this.OnDragQuery);
            RadDragAndDropManager.AddDropInfoHandler(this.DestinationList, this.OnDropInfo);
            RadDragAndDropManager.AddDropQueryHandler(this.DestinationList, this.OnDropQuery);
        }

        public  void OnDragQuery(object sender, DragDropQueryEventArgs args)
        {
            args.QueryResult = true;

            if (args.Options.Status == DragStatus.DragQuery)
            {
                DataObject data = new DataObject("UnicodeText", args.Options.Source.DataContext.ToString());
                // OnDropInfo reads back this typed entry; the text formats hold the item's
                // ToString result.
                data.SetData(typeof(Item), args.Options.Source.DataContext);
                data.SetData("Text", args.Options.Source.DataContext.ToString());
                args.Options.Payload = data;

                args.Options.DragCue = new Grid()
                {
                    Width = 50,
                    Height = 20,
                    Background = new SolidColorBrush(Colors.BlueViolet)
                };
            }
        }

        public void OnDropQuery(object sender, DragDropQueryEventArgs args)
        {
            args.QueryResult = true;
        }

        public void OnDropInfo(object sender, DragDropEventArgs args)
        {
            if (args.Options.Status == DragStatus.DropComplete)
            {
                // Both casts rely on the payload set in OnDragQuery and the ObservableCollection
                // set in the constructor.
                Item data = ((DataObject)args.Options.Payload).GetData(typeof(Item)) as Item;
            
                (this.DestinationList.ItemsSource as System.Collections.IList).Add(data);
            }
        }
    }
}
