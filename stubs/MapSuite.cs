// Stand-in for ThinkGeo Map Suite WMS Server Edition: it draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Web;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.NearMapPlugins;

namespace ThinkGeo.MapSuite.Core
{
	public enum GeographyUnit
	{
		DecimalDegree
	}

	public class RectangleShape
	{
		/// <summary>
		/// The coordinates are dropped, so the shape holds no bounds, unlike Map Suite's
		/// RectangleShape, which keeps its upper-left and lower-right corners.
		/// </summary>
		public RectangleShape(double upperLeftX, double upperLeftY, double lowerRightX, double lowerRightY)
		{
		}
	}

	public class SendingWebRequestEventArgs : EventArgs
	{
	}

	public class WmsRasterLayer
	{
		public WmsRasterLayer(Uri uri)
		{
		}

		public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

		/// <summary>
		/// Nothing in this stub raises the event, so attached handlers never run; Map Suite's
		/// WmsRasterLayer raises it before each request it sends.
		/// </summary>
		public event EventHandler<SendingWebRequestEventArgs> SendingWebRequest;
	}
}

namespace ThinkGeo.MapSuite.WmsServerEdition
{
	public enum WmsQueryMode
	{
		GetFeatureInfo
	}

	public class GetMapRequest
	{
		public int Width { get; set; }
		public int Height { get; set; }
	}

	public class MapConfiguration
	{
		public Dictionary<string, object> Layers { get; } = new Dictionary<string, object>();
	}

	public abstract class WmsLayerPlugin
	{
		public TimeSpan BrowerCacheExpiration { get; set; }
		public WmsQueryMode WmsQueryMode { get; set; }

		public string GetName()
		{
			return GetNameCore();
		}

		public Collection<string> GetProjections()
		{
			return GetProjectionsCore();
		}

		public GeographyUnit GetGeographyUnit(string crs)
		{
			return GetGeographyUnitCore(crs);
		}

		public MapConfiguration GetMapConfiguration(string style, string crs)
		{
			return GetMapConfigurationCore(style, crs);
		}

		public Bitmap GetMap(GetMapRequest request, MapConfiguration configuration, HttpContext context)
		{
			return GetMapCore(request, configuration, context);
		}

		protected abstract string GetNameCore();
		protected abstract Collection<string> GetProjectionsCore();
		protected abstract RectangleShape GetBoundingBoxCore(string crs);
		protected abstract GeographyUnit GetGeographyUnitCore(string crs);
		protected abstract MapConfiguration GetMapConfigurationCore(string style, string crs);

		protected virtual Bitmap GetMapCore(GetMapRequest request, MapConfiguration configuration, HttpContext context)
		{
			return new Bitmap(request.Width, request.Height);
		}
	}

	// The server's part: it loads the plugin and answers each GetMap query given as an argument.
	public class WmsServer
	{
		public static void Main(string[] args)
		{
			WmsLayerPlugin plugin = new NauticalChartsPlugin();
			string crs = plugin.GetProjections()[0];
			Console.WriteLine(plugin.GetName() + " " + crs + " " + plugin.GetGeographyUnit(crs));
			MapConfiguration configuration = plugin.GetMapConfiguration("", crs);
			for (int i = 0; i < args.Length; i++)
			{
				HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", args[i]), new HttpResponse(null));
				plugin.GetMap(new GetMapRequest { Width = 256, Height = 256 }, configuration, context).Save("map" + (i + 1) + ".png");
				Console.WriteLine(string.Join(" ", ((WmsRasterLayer)configuration.Layers["NearMap"]).Parameters));
			}
		}
	}
}
