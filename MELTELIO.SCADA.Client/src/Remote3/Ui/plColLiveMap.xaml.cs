/*
 * Shows sites and plants on a map, drawing different items at different zoom levels. The map's
 * dynamic layer asks MapDynamicSource for the items inside the visible area. At zoom 14 or more it
 * gets single plants. Below 14 it gets sites, and sites whose on-screen markers overlap are merged
 * into aggregate groups. DatTemplSelZoom picks a template by item type; four instances, one per
 * zoom band, are filled in the constructor and swapped in when the zoom changes. Map events and
 * additions to the first content collection refit the view, set each site's visible flag and have
 * the application recalculate its aggregates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Collections.Specialized;
using System.Windows.Markup;
using System.Xml.Linq;
using System.Windows.Threading;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Client.Remote3.Data;

using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.Ui {
	public partial class plColLiveMap: Grid {

		public plColLiveMap() {
			InitializeComponent();
			// Hooks the item source to the map, so every pan or zoom makes the layer request items
			// for the new area.
			DynamicLayer.DynamicSource = new MapDynamicSource( Map );
			// Below zoom 14 the source returns only sites and aggregates, so this selector is
			// given only those two templates.
			DatTemplSelMin0.dataTemplLocsAggregate =      this.Resources["DatTemplLocsAggregate"] as DataTemplate;
			DatTemplSelMin0.dataTemplLoc =               this.Resources["DatTemplLoc"] as DataTemplate;

			// From zoom 14 up the source returns plants only. Both Fcu kinds share one resource,
			// and the hydro template is the Min14 one in all three plant bands.
			DatTemplSelMin14.dataTemplPlWec =     this.Resources["DatTemplPlWecMin14"] as DataTemplate;
			DatTemplSelMin14.dataTemplPlHydroEl =   this.Resources["DatTemplPlHydroElMin14"] as DataTemplate;
			DatTemplSelMin14.dataTemplPlRtu =       this.Resources["DatTemplPlRtuMin14"] as DataTemplate;
			DatTemplSelMin14.dataTemplPlFcu =       this.Resources["DatTemplPlFcuMin14"] as DataTemplate;
			DatTemplSelMin14.dataTemplPlFcuE2 =     this.Resources["DatTemplPlFcuMin14"] as DataTemplate;

			DatTemplSelMin17.dataTemplPlWec =     this.Resources["DatTemplPlWecMin17"] as DataTemplate;
			DatTemplSelMin17.dataTemplPlHydroEl =   this.Resources["DatTemplPlHydroElMin14"] as DataTemplate;
			DatTemplSelMin17.dataTemplPlRtu =       this.Resources["DatTemplPlRtuMin17"] as DataTemplate;
			DatTemplSelMin17.dataTemplPlFcu =       this.Resources["DatTemplPlFcuMin14"] as DataTemplate;
			DatTemplSelMin17.dataTemplPlFcuE2 =     this.Resources["DatTemplPlFcuMin14"] as DataTemplate;

			DatTemplSelMin18.dataTemplPlWec =     this.Resources["DatTemplPlWecMin18"] as DataTemplate;
			DatTemplSelMin18.dataTemplPlHydroEl =   this.Resources["DatTemplPlHydroElMin14"] as DataTemplate;
			DatTemplSelMin18.dataTemplPlRtu =       this.Resources["DatTemplPlRtuMin17"] as DataTemplate;
			DatTemplSelMin18.dataTemplPlFcu =       this.Resources["DatTemplPlFcuMin14"] as DataTemplate;
			DatTemplSelMin18.dataTemplPlFcuE2 =     this.Resources["DatTemplPlFcuMin14"] as DataTemplate;

			// Takes the tile provider from the application settings, then listens for content
			// added to the first content collection.
			SetProvider( ( Application.Current as applicationRemote ).DataApp.Settings.MapProvider );

			( Application.Current as applicationRemote ).DataApp.MgmtContent[0].ItemsContent.CollectionChanged += ChildsCollectionChanged;
		}

		/// <summary>
		/// One selector per zoom band, with lower bounds of 0, 14, 17 and 18; MapZoomChanged
		/// chooses among them.
		/// </summary>
		DatTemplSelZoom DatTemplSelMin0 { get; set; } = new DatTemplSelZoom();
		DatTemplSelZoom DatTemplSelMin14 { get; set; } = new DatTemplSelZoom();
		DatTemplSelZoom DatTemplSelMin17 { get; set; } = new DatTemplSelZoom();
		DatTemplSelZoom DatTemplSelMin18 { get; set; } = new DatTemplSelZoom();

		/// <summary>
		/// On a reset or a removal NewItems is null, so nothing is subscribed and only the refresh
		/// and view steps run.
		/// </summary>
		void ChildsCollectionChanged( object sender, NotifyCollectionChangedEventArgs pstrNotifyCollChgdEvtArgs ) {
			// Each aggregate a joining site reads (its Iface event) updates the aggregate of the
			// sites in view, as moving the map does.
			foreach( object item in pstrNotifyCollChgdEvtArgs.NewItems ?? new object[0] ) {
				if( item is LocationScada ) { ( item as LocationScada ).Iface += UpdateIfaceLocs; }
			}
			// Refresh re-runs the item request so new sites appear. The view is refitted only
			// while the map is shown, because MapIsVisibleChanged does it once the map becomes
			// visible.
			DynamicLayer.Refresh();
			if( IsVisible ) { SetBestView(); }
		}

		void MapLoaded( object sender, RoutedEventArgs pstrRoutedEvtArgs ) {
			SetBestView();
		}

		void MapIsVisibleChanged( object sender, DependencyPropertyChangedEventArgs pstrDepPropChgdEvtArgs ) {
			if( (bool)pstrDepPropChgdEvtArgs.NewValue ) { SetBestView(); }
		}

		void MapSizeChanged( object sender, SizeChangedEventArgs pstrEvtArgs ) {
			UpdateIfaceLocs();
		}

		void MapCenterChanged( object sender, EventArgs pstrEvtArgs ) {
			UpdateIfaceLocs();
		}

		void MapZoomChanged( object sender, EventArgs pstrEvtArgs ) {
			// Chooses the highest band the zoom reaches: 16 gives Min14, 17 gives Min17 and 20
			// gives Min18. ItemTemplate is cleared so that the selector takes effect.
			int mapZoomLevel = ( sender as RadMap ).ZoomLevel;
			if( mapZoomLevel >= 18 ) {
				DynamicLayer.ItemTemplate = null;
				DynamicLayer.ItemTemplateSelector = DatTemplSelMin18;
			}
			else if( mapZoomLevel >= 17 ) {
				DynamicLayer.ItemTemplate = null;
				DynamicLayer.ItemTemplateSelector = DatTemplSelMin17;
			}
			else if( mapZoomLevel >= 14 ) {
				DynamicLayer.ItemTemplate = null;
				DynamicLayer.ItemTemplateSelector = DatTemplSelMin14;
			}
			else {
				DynamicLayer.ItemTemplate = null;
				DynamicLayer.ItemTemplateSelector = DatTemplSelMin0;
			}
			UpdateIfaceLocs();
		}

		void ButtonLocsAggregateClick( object sender, RoutedEventArgs pstrRoutedEvtArgs ) {
			// The button's Tag carries the aggregate. The view is fitted to the plant positions of
			// every site in it.
			locsAggregate locsAggregate = ( sender as Button ).Tag as locsAggregate;
			List<GeoPos> geoPos = new List<GeoPos>();
			foreach( LocationScada loc in locsAggregate.Locations ) {
				foreach( plant pl in loc.PlantsGeoPos ) {
					geoPos.Add( pl.pstrGeoPos );
				}
			}
			Map.SetView( ( Application.Current as applicationRemote ).GetLocRect( geoPos ), false );
		}

		void ButtonLocClick( object sender, RoutedEventArgs pstrRoutedEvtArgs ) {
			// With no plants an empty rectangle is passed. With exactly one plant the rectangle
			// has no extent, so the zoom is forced to 18, the band that draws plants with the
			// Min18 templates.
			List<plant> plants = ( ( sender as Button ).Tag as LocationScada ).PlantsGeoPos;
			LocationRect locRect = new LocationRect();
			if( plants.Count > 0 ) {
				List<GeoPos> geoPos = new List<GeoPos>();
				foreach( plant pl in plants ) {
					geoPos.Add( pl.pstrGeoPos );
				}
				locRect = ( Application.Current as applicationRemote ).GetLocRect( geoPos );
			}
			Map.SetView( locRect, false );
			if( plants.Count == 1 ) { Map.ZoomLevel = 18; }
		}

		void ButtonOverVwClick( object sender, RoutedEventArgs pstrRoutEvtArgs ) {
			SetBestView();
		}

		void HyperlinkRequestNavigate( object sender, RequestNavigateEventArgs pstrReqNavEvtArgs ) {
			// Opens the link's URI with the system's default handler. Setting Handled stops the
			// event from routing any further.
			Process.Start( new ProcessStartInfo( pstrReqNavEvtArgs.Uri.AbsoluteUri ) );
			pstrReqNavEvtArgs.Handled = true;
		}

		public void SetProvider( mapProvider mapProvider ) {
			if( mapProvider == mapProvider.OpenStreetMap ) {
				// OpenStreetMap gets the tile provider. Every other value leaves the map
				// without tiles.
				Map.Provider = new BugWorkaroundProvider();
			}
			else {
				Map.Provider = new EmptyProvider();
			}
		}

		/// <summary>
		/// Collects the plants of every site in the first content collection and fits the view as
		/// ButtonLocClick does. The site visibility is then recomputed, because the view has
		/// changed.
		/// </summary>
		void SetBestView() {
			List<plant> plants = new List<plant>();
			foreach( Remote3.itemContent item in ( Application.Current as applicationRemote ).DataApp.MgmtContent[0].ItemsContent ) {
				if( item is LocationScada ) {
					plants.AddRange( ( item as LocationScada ).PlantsGeoPos );
				}
			}

			LocationRect locRect = new LocationRect();
			if( plants.Count > 0 ) {
				List<GeoPos> geoPos = new List<GeoPos>();
				foreach( plant pl in plants ) {
					geoPos.Add( pl.pstrGeoPos );
				}
				locRect = ( Application.Current as applicationRemote ).GetLocRect( geoPos );
			}
			Map.SetView( locRect, false );
			if( plants.Count == 1 ) { Map.ZoomLevel = 18; }

			UpdateIfaceLocs();
		}

		/// <summary>
		/// Updates all ifaceLocation- and the locLocation-Objects
		/// </summary>
		void UpdateIfaceLocs() {
			// At zoom 14 or more the map shows plants, so every site is marked not visible and the
			// sample aggregate is cleared. Below 14 a site is visible only if it has a position
			// inside the visible area, and the application then rebuilds its aggregates from those
			// flags.
			applicationRemote app = Application.Current as applicationRemote;
			if( Map.ZoomLevel >= 14 ) {
				app.IfaceWecAggSample = null;
				foreach( Remote3.itemContent item in app.DataApp.MgmtContent[0].ItemsContent ) {
					if( item is LocationScada ) {
						( item as LocationScada ).oIsVisible = false;
					}
				}
			}
			else {
				foreach( Remote3.itemContent item in app.DataApp.MgmtContent[0].ItemsContent ) {
					if( item is LocationScada ) {
						LocationScada loc = item as LocationScada;
						loc.oIsVisible = ( loc.pstrGeoPos == null ? false : Map.IsVisible( new Telerik.Windows.Controls.Map.Location( loc.pstrGeoPos.Latitude, loc.pstrGeoPos.Longitude ) ) );
					}
				}
				app.CalculateIfaceLocs();
			}
		}

	}



	//=======================================================================================================================================================



	/// <summary>
	/// https://docs.telerik.com/devtools/silverlight/controls/radmap/data-templating/using-datatemplateselector
	/// </summary>
	public class DatTemplSelZoom : DataTemplateSelector {
		public DatTemplSelZoom() : base() {
		}

		/// <summary>
		/// The checks do not stop at a match, so an item matching several types gets the last
		/// matching template. An item matching none gets null.
		/// </summary>
		public override DataTemplate SelectTemplate( object obj, DependencyObject depObj ) {
			DataTemplate template = null;
			if( obj is locsAggregate ) {
				template = dataTemplLocsAggregate;
			}

			if( obj is LocationScada ) {
				template = dataTemplLoc;
			}

			if( obj is PlWec ) {
				template = dataTemplPlWec;
			}

			if( obj is plHydroEl ) {
				template = dataTemplPlHydroEl;
			}

			if( obj is plRtu ) {
				template = dataTemplPlRtu;
			}

			if( obj is plFcu ) {
				template = dataTemplPlFcu;
			}

			if( obj is PlFcuE2 ) {
				template = dataTemplPlFcuE2;
			}
			return template;
		}

		public DataTemplate dataTemplLocsAggregate { get; set; }
		public DataTemplate dataTemplLoc { get; set; }

		public DataTemplate dataTemplPlWec { get; set; }
		public DataTemplate dataTemplPlHydroEl { get; set; }
		public DataTemplate dataTemplPlRtu { get; set; }
		public DataTemplate dataTemplPlFcu { get; set; }
		public DataTemplate dataTemplPlFcuE2 { get; set; }
	}



	//=======================================================================================================================================================



	public class MapDynamicSource : IMapDynamicSource {
		/// <summary>
		/// Keeps the map so that pixel distances can be turned into rectangle sizes for the overlap
		/// test.
		/// </summary>
		public MapDynamicSource( RadMap pstrRadMap ) {
			this.pstrRadMap = pstrRadMap;
		}

		private RadMap pstrRadMap { get; set; }

		/// <summary>
		/// Called when the map needs to recalculate what (if any) items to display
		/// </summary>
		public void ItemsRequest( object sender, ItemsRequestEventArgs reqEvtArgs ) {

			// Gets the area which needs to be displayed
			LocationRect rect = new LocationRect( reqEvtArgs.UpperLeft, reqEvtArgs.LowerRight );

			List<Object> locations = new List<object>();
			// At zoom 14 or more the request walks site, group, type and plant. It returns only
			// plants that have a position inside the requested area, and no sites are merged.
			if( reqEvtArgs.MinZoom >= 14 ) {
				List<plant> plants = new List<plant>();
				foreach( Remote3.itemContent item in ( Application.Current as applicationRemote ).DataApp.MgmtContent[0].ItemsContent ) {
					if( item is LocationScada ) {
						foreach( plGroup plGroup in ( item as LocationScada ).Childs ) {
							foreach( plType plType in plGroup.Childs ) {
								foreach( plant pl in plType.Childs ) {
									if( pl.pstrGeoPos != null && rect.Contains( new Telerik.Windows.Controls.Map.Location( pl.pstrGeoPos.Latitude, pl.pstrGeoPos.Longitude ) ) ) { plants.Add( pl ); }
								}
							}
						}
					}
				}
				reqEvtArgs.CompleteItemsRequest( plants );
				return;
			}

			// Below zoom 14 the request starts from the sites that have a position inside the
			// requested area.
			foreach( Remote3.itemContent item in ( Application.Current as applicationRemote ).DataApp.MgmtContent[0].ItemsContent ) {
				if( item is LocationScada ) {
					LocationScada loc = item as LocationScada;
					if( loc.pstrGeoPos != null && rect.Contains( new Telerik.Windows.Controls.Map.Location( loc.pstrGeoPos.Latitude, loc.pstrGeoPos.Longitude ) ) ) { locations.Add( loc ); }
				}
			}

			// The reciprocal of the distance covered by one pixel, scaled by 56 and 64, gives a
			// site marker's footprint of 56 by 64 pixels in the units the rectangles take.
			double dblPixelDist = 1.0d / pstrRadMap.GetPixelsDistance( 1.0d );
			double locDist = 56.0d * dblPixelDist;
			double locHght = 64.0d * dblPixelDist;

			// Compares every pair of footprint rectangles, each anchored at its item's position.
			// The first overlapping pair is replaced by one aggregate, and i = -1 with break
			// restarts the scan from index 0, since the list has changed. Each merge shrinks the
			// list by one, so the loop ends once no two items overlap. For example, if A overlaps
			// B and the merged AB then overlaps C, the result is one aggregate holding A, B and C.
			for( int i = 0; i < locations.Count; i++ ) {
				GeoPos loc1 = ( locations[i] is LocationScada ? ( locations[i] as LocationScada ).pstrGeoPos : ( locations[i] as locsAggregate ).GeoPos );
				LocationRect rect1 = new LocationRect( loc1.Latitude, loc1.Longitude, locDist, locHght ) { MapControl = pstrRadMap };
				for( int ii = 0; ii < locations.Count; ii++ ) {
					if( i != ii ) {
						GeoPos loc2 = ( locations[ii] is LocationScada ? ( locations[ii] as LocationScada ).pstrGeoPos : ( locations[ii] as locsAggregate ).GeoPos );
						LocationRect rect2 = new LocationRect( loc2.Latitude, loc2.Longitude, locDist, locHght ) { MapControl = pstrRadMap };
						if( rect1.Intersect( rect2 ) ) {
							object locItem = locations[ii];
							object locThis = locations[i];
							locations.Remove( locItem );
							locations.Remove( locThis );
							// The aggregate sits at the centre of the rectangle spanning the two
							// positions, which is their midpoint and is not weighted by member
							// count. For example, (48.0, 9.0) and (48.2, 9.4) give (48.1, 9.2).
							LocationRect locRect = new LocationRect( new Telerik.Windows.Controls.Map.Location( loc1.Latitude, loc1.Longitude ), new Telerik.Windows.Controls.Map.Location( loc2.Latitude, loc2.Longitude ) );
							Telerik.Windows.Controls.Map.Location coords = locRect.Center;
							locsAggregate plsAgg = new locsAggregate();
							plsAgg.GeoPos.Latitude = coords.Latitude;
							plsAgg.GeoPos.Longitude = coords.Longitude;
							// A merged aggregate contributes its member sites rather than itself,
							// so aggregates never nest.
							if( locItem is LocationScada ) {
								plsAgg.AddLoc( locItem as LocationScada );
							}
							else {
								plsAgg.AddLocs( ( locItem as locsAggregate ).Locations );
							}
							if( locThis is LocationScada ) {
								plsAgg.AddLoc( locThis as LocationScada );
							}
							else {
								plsAgg.AddLocs( ( locThis as locsAggregate ).Locations );
							}
							locations.Add( plsAgg );
							i = -1;
							break;
						}
					}
				}
			}

			// Each aggregate left in the result is prepared through its ValidateIface and
			// ValidateErrorMsg calls before the list goes to the layer.
			foreach( object locItem in locations ) {
				if( locItem is locsAggregate ) {
					( locItem as locsAggregate ).ValidateIface();
					( locItem as locsAggregate ).ValidateErrorMsg();
				}
			}

			// Pass only the filtered items
			reqEvtArgs.CompleteItemsRequest( locations );
		}

	}
}
