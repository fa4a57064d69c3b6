// Stand-in for the Android host: the types that MainActivity and Resource.Designer.cs use; SetContentView reads the app's own layout file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml.Linq;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
    }

    public class Activity
    {
        public const string ConnectivityService = "connectivity";
        readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public void Launch()
        {
            // Calls OnCreate directly with a null bundle, whereas on Android the system creates
            // and starts activities itself.
            OnCreate(null);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Builds views by reading the layout's .axml file from Resources/layout beside the app and
        /// making a widget for each element with an id, unlike Android, which inflates compiled
        /// layouts.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            Assembly app = GetType().Assembly;
            string resource = GetType().Namespace + ".Resource+";
            string layout = app.GetType(resource + "Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (XElement element in XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", layout + ".axml")).Descendants())
            {
                string id = (string)element.Attribute(android + "id");
                if (id != null)
                {
                    TextView view = (TextView)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName));
                    view.Text = (string)element.Attribute(android + "text") ?? "";
                    views[(int)app.GetType(resource + "Id").GetField(id.Substring("@+id/".Length)).GetValue(null)] = view;
                }
            }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)views.GetValueOrDefault(id);
        }

        public object GetSystemService(string name)
        {
            // Only the connectivity name yields a service here; Android also returns its other
            // system services.
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Views
{
    public class View
    {
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }
}

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile,
        Wifi
    }

    public class NetworkInfo
    {
        public bool IsConnected { get; set; }
    }

    public class ConnectivityManager
    {
        public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
        {
            NetworkInterface[] found = NetworkInterface.GetAllNetworkInterfaces().Where(n => networkType == ConnectivityType.Mobile ? n.NetworkInterfaceType == NetworkInterfaceType.Wwanpp : n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
            return found.Length == 0 ? null : new NetworkInfo { IsConnected = found.Any(n => n.OperationalStatus == OperationalStatus.Up) };
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
