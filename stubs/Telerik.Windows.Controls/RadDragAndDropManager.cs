// Stand-in for the Telerik WPF controls, written from this program's calls.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls.DragDrop
{
    /// <summary>
    /// In this stub, a drag starts on a mouse move with the left button down over an element whose
    /// AllowDrag is true, and only if a DragQuery handler sets QueryResult to true. Its Payload
    /// then goes to the WPF DoDragDrop call, and its DragCue, if it is a UIElement, shows in a
    /// popup at the mouse. No events are raised while hovering. On the WPF Drop, DropQuery bubbles
    /// from the target with a null Source and, as Payload, the IDataObject that WPF wraps the
    /// dragged object in. A true result then raises DropInfo with status DropComplete.
    /// </summary>
    public enum DragStatus
    {
        DragQuery,
        DropQuery,
        DropComplete
    }

    public class DragDropOptions
    {
        public FrameworkElement Source { get; set; }

        public DragStatus Status { get; set; }

        public object Payload { get; set; }

        public object DragCue { get; set; }
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropEventArgs(RoutedEvent routedEvent, DragDropOptions options)
            : base(routedEvent)
        {
            this.Options = options;
        }

        public DragDropOptions Options { get; private set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public DragDropQueryEventArgs(RoutedEvent routedEvent, DragDropOptions options)
            : base(routedEvent, options)
        {
        }

        public bool? QueryResult { get; set; }
    }

    /// <summary>
    /// Starts a WPF drag from each element with AllowDrag, and asks before each drop on an
    /// element with AllowDrop, through three bubbling events.
    /// </summary>
    public static class RadDragAndDropManager
    {
        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDragChanged));

        public static readonly DependencyProperty AllowDropProperty = DependencyProperty.RegisterAttached(
            "AllowDrop", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDropChanged));

        private static readonly RoutedEvent DragQueryEvent = Register("DragQuery", typeof(EventHandler<DragDropQueryEventArgs>));

        private static readonly RoutedEvent DropQueryEvent = Register("DropQuery", typeof(EventHandler<DragDropQueryEventArgs>));

        private static readonly RoutedEvent DropInfoEvent = Register("DropInfo", typeof(EventHandler<DragDropEventArgs>));

        public static bool GetAllowDrag(DependencyObject element)
        {
            return (bool)element.GetValue(AllowDragProperty);
        }

        public static void SetAllowDrag(DependencyObject element, bool value)
        {
            element.SetValue(AllowDragProperty, value);
        }

        public static bool GetAllowDrop(DependencyObject element)
        {
            return (bool)element.GetValue(AllowDropProperty);
        }

        public static void SetAllowDrop(DependencyObject element, bool value)
        {
            element.SetValue(AllowDropProperty, value);
        }

        public static void AddDragQueryHandler(UIElement element, EventHandler<DragDropQueryEventArgs> handler)
        {
            element.AddHandler(DragQueryEvent, handler);
        }

        public static void AddDropQueryHandler(UIElement element, EventHandler<DragDropQueryEventArgs> handler)
        {
            element.AddHandler(DropQueryEvent, handler);
        }

        public static void AddDropInfoHandler(UIElement element, EventHandler<DragDropEventArgs> handler)
        {
            element.AddHandler(DropInfoEvent, handler);
        }

        private static RoutedEvent Register(string name, Type handlerType)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, handlerType, typeof(RadDragAndDropManager));
        }

        private static void OnAllowDragChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((UIElement)element).MouseMove += OnMouseMove;
            }
        }

        private static void OnAllowDropChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            ((UIElement)element).AllowDrop = (bool)e.NewValue;
            if ((bool)e.NewValue)
            {
                ((UIElement)element).Drop += OnDrop;
            }
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement source = (FrameworkElement)sender;
            if (e.LeftButton != MouseButtonState.Pressed || !GetAllowDrag(source))
            {
                return;
            }

            DragDropOptions options = new DragDropOptions { Source = source, Status = DragStatus.DragQuery };
            DragDropQueryEventArgs query = new DragDropQueryEventArgs(DragQueryEvent, options);
            source.RaiseEvent(query);
            if (query.QueryResult == true)
            {
                Popup cue = new Popup { Child = options.DragCue as UIElement, Placement = PlacementMode.Mouse, IsOpen = true };
                System.Windows.DragDrop.DoDragDrop(source, options.Payload, DragDropEffects.All);
                cue.IsOpen = false;
            }
        }

        private static void OnDrop(object sender, DragEventArgs e)
        {
            UIElement target = (UIElement)sender;
            DragDropOptions options = new DragDropOptions { Status = DragStatus.DropQuery, Payload = e.Data };
            DragDropQueryEventArgs query = new DragDropQueryEventArgs(DropQueryEvent, options);
            target.RaiseEvent(query);
            if (query.QueryResult == true)
            {
                options.Status = DragStatus.DropComplete;
                target.RaiseEvent(new DragDropEventArgs(DropInfoEvent, options));
            }
        }
    }
}
