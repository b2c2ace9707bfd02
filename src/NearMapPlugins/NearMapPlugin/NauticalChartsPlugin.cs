/*
 * Serves map images by forwarding requests to a remote WMS raster service. GetMapConfigurationCore
 * builds one raster layer under the key "NearMap". GetMapCore then fetches that layer by the same
 * key from the cached configuration, copies the request's TIME value onto it, and hands rendering
 * to the base class. Only EPSG:4326 in decimal degrees is offered.
 */
using ThinkGeo.MapSuite;
using ThinkGeo.MapSuite.WmsServerEdition;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Web;
using System.Xml.Serialization;
using System;
using ThinkGeo.MapSuite.Core;


namespace ThinkGeo.MapSuite.NearMapPlugins
{
    public class NauticalChartsPlugin : WmsLayerPlugin
    {
        private const string SrsDecimalDegree = "EPSG:4326";

        public NauticalChartsPlugin()
        {
            this.BrowerCacheExpiration = TimeSpan.FromSeconds(0);
            this.WmsQueryMode = WmsQueryMode.GetFeatureInfo;
        }

        protected override RectangleShape GetBoundingBoxCore(string crs)
        {
			// The same extent is returned for every crs. It is given as the upper-left corner,
			// then the lower-right corner, so 42.0932118 is the top edge.
			return new RectangleShape(-87.7672924,42.0932118,-87.2534475,41.565133);
        }

        protected override MapConfiguration GetMapConfigurationCore(string style, string crs)
        {
            MapConfiguration mapConfiguration = new MapConfiguration();
			string apikey = "";
			string address = "https://wmsus.nearmap.com/wms";
			Uri url = new Uri(address);
			WmsRasterLayer NearRasterLayer = new WmsRasterLayer(url);
			NearRasterLayer.Parameters.Add ("httpauth", "false");
			NearRasterLayer.Parameters.Add ("apikey", apikey);
			mapConfiguration.Layers.Add("NearMap",NearRasterLayer);			
			NearRasterLayer.SendingWebRequest += NearRasterLayer_SendingWebRequest;		
            return mapConfiguration;
        }
		private void NearRasterLayer_SendingWebRequest(object sender, SendingWebRequestEventArgs e)
		{
		}
        protected override Bitmap GetMapCore(GetMapRequest getMapRequest, MapConfiguration cachedMapConfiguration, HttpContext context)
		{
			// The key and the cast must match the layer added in GetMapConfigurationCore, or this
			// line throws.
			WmsRasterLayer NearRasterLayer = (WmsRasterLayer)cachedMapConfiguration.Layers["NearMap"];
			// When the query has no TIME, null is stored, replacing the value left on the cached
			// layer by the previous request.
			string time = context.Request.QueryString["TIME"];
			NearRasterLayer.Parameters["TIME"] = time;
            return base.GetMapCore(getMapRequest, cachedMapConfiguration, context);		          
		}
        protected override string GetNameCore()
        {
            return "WorldMap";
        }

        protected override Collection<string> GetProjectionsCore()
        {
            return new Collection<string> { SrsDecimalDegree };
        }

        protected override GeographyUnit GetGeographyUnitCore(string crs)
        {
            return GeographyUnit.DecimalDegree;
        }
    }
}
