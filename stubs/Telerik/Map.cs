// Stand-in for the unserved UI control library (Telerik UI for WPF): a plain map that keeps a view
// (center, zoom level) and fills its dynamic layers with the items of their source for that view.
// It draws no map tiles; the providers only hold their settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Map
{
    /// <summary>Geographic position in degrees.</summary>
    public struct Location
    {
        public static readonly Location Empty = new Location(double.NaN, double.NaN);

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool IsEmpty => double.IsNaN(Latitude) || double.IsNaN(Longitude);
    }

    /// <summary>Geographic rectangle in degrees; the parameterless one is empty.</summary>
    public class LocationRect
    {
        internal readonly double North = double.NaN, West = double.NaN, South = double.NaN, East = double.NaN;

        public LocationRect()
        {
        }

        public LocationRect(Location corner1, Location corner2)
        {
            North = Math.Max(corner1.Latitude, corner2.Latitude);
            South = Math.Min(corner1.Latitude, corner2.Latitude);
            West = Math.Min(corner1.Longitude, corner2.Longitude);
            East = Math.Max(corner1.Longitude, corner2.Longitude);
        }

        public LocationRect(double north, double west, double width, double height)
        {
            North = north;
            West = west;
            South = north - height;
            East = west + width;
        }

        /// <summary>Map of the rectangle.</summary>
        public RadMap MapControl { get; set; }

        public Location Center => new Location((North + South) / 2, (West + East) / 2);

        internal bool IsEmpty => double.IsNaN(North) || double.IsNaN(West);

        public bool Contains(Location location)
        {
            return location.Latitude <= North && location.Latitude >= South && location.Longitude >= West && location.Longitude <= East;
        }

        public bool Intersect(LocationRect rect)
        {
            return rect.West <= East && rect.East >= West && rect.South <= North && rect.North >= South;
        }
    }

    /// <summary>
    /// Map: shows its layers (items) over a view given by center and zoom level; a zoom level step
    /// halves the degrees per pixel (256 pixels show 360 degrees at level 0).
    /// </summary>
    public class RadMap : ItemsControl
    {
        private const int ZoomMax = 20;
        private int zoomLevel = 1;
        private Location center = new Location(0, 0);

        public RadMap()
        {
            SizeChanged += (sender, evtArgs) => LayersRefresh();
        }

        public event EventHandler CenterChanged;

        public event EventHandler ZoomChanged;

        public int ZoomLevel
        {
            get { return zoomLevel; }
            set
            {
                zoomLevel = Math.Max(1, Math.Min(ZoomMax, value));
                ZoomChanged?.Invoke(this, EventArgs.Empty);
                LayersRefresh();
            }
        }

        public MapProviderBase Provider { get; set; }

        /// <summary>Centers the view on the rectangle at the largest zoom level that shows it whole; an empty one changes nothing.</summary>
        public void SetView(LocationRect rect, bool useAnimation)
        {
            if (rect.IsEmpty)
                return;
            center = rect.Center;
            CenterChanged?.Invoke(this, EventArgs.Empty);
            int zoom = ZoomMax;
            while (zoom > 1 && (GetPixelsDistance(rect.East - rect.West, zoom) > ActualWidth || GetPixelsDistance(rect.North - rect.South, zoom) > ActualHeight))
                zoom--;
            ZoomLevel = zoom;
        }

        /// <summary>Pixels that a distance in degrees takes at the current zoom level.</summary>
        public double GetPixelsDistance(double distance)
        {
            return GetPixelsDistance(distance, zoomLevel);
        }

        public new bool IsVisible(Location location)
        {
            return View.Contains(location);
        }

        /// <summary>Shown rectangle.</summary>
        internal LocationRect View
        {
            get
            {
                double width = ActualWidth / GetPixelsDistance(1), height = ActualHeight / GetPixelsDistance(1);
                return new LocationRect(center.Latitude + height / 2, center.Longitude - width / 2, width, height);
            }
        }

        private static double GetPixelsDistance(double distance, int zoom)
        {
            return distance * 256 * Math.Pow(2, zoom) / 360;
        }

        private void LayersRefresh()
        {
            foreach (DynamicLayer layer in Items.OfType<DynamicLayer>())
                layer.Refresh();
        }
    }

    /// <summary>Layer whose items its dynamic source gives for the map's view.</summary>
    public class DynamicLayer : ItemsControl
    {
        public IMapDynamicSource DynamicSource { get; set; }

        /// <summary>Asks the source for the items of the map's current view.</summary>
        public void Refresh()
        {
            if (DynamicSource != null && LogicalTreeHelper.GetParent(this) is RadMap map)
            {
                LocationRect view = map.View;
                DynamicSource.ItemsRequest(this, new ItemsRequestEventArgs(this, new Location(view.North, view.West), new Location(view.South, view.East), map.ZoomLevel));
            }
        }
    }

    public interface IMapDynamicSource
    {
        void ItemsRequest(object sender, ItemsRequestEventArgs evtArgs);
    }

    public class ItemsRequestEventArgs : EventArgs
    {
        private readonly DynamicLayer layer;

        internal ItemsRequestEventArgs(DynamicLayer layer, Location upperLeft, Location lowerRight, int minZoom)
        {
            this.layer = layer;
            UpperLeft = upperLeft;
            LowerRight = lowerRight;
            MinZoom = minZoom;
        }

        public Location UpperLeft { get; }

        public Location LowerRight { get; }

        public int MinZoom { get; }

        /// <summary>Shows the items in the layer.</summary>
        public void CompleteItemsRequest(IEnumerable<object> items)
        {
            layer.ItemsSource = items.ToList();
        }
    }

    /// <summary>Source of the map's tiles.</summary>
    public abstract class MapProviderBase
    {
    }

    /// <summary>No tiles.</summary>
    public class EmptyProvider : MapProviderBase
    {
    }

    /// <summary>OpenStreetMap tiles, from its Mapnik source.</summary>
    public class OpenStreetMapProvider : MapProviderBase
    {
        public Dictionary<string, object> MapSources { get; } = new Dictionary<string, object> { { "Mapnik", new OpenStreetMapnikSource() } };
    }

    public class OpenStreetMapnikSource
    {
        /// <summary>Headers sent with each tile request.</summary>
        public WebHeaderCollection WebHeaders { get; } = new WebHeaderCollection();
    }
}
