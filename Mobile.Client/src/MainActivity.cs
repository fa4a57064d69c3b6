/*
 * Runs an Android login screen that talks to a server over TCP with NetworkCommsDotNet. On
 * creation it wires the two buttons and reports whether mobile or Wi-Fi networking is up. The
 * connect button opens a connection to the server address and port and stores it. The login button
 * needs that stored connection; it sends the typed credentials and shows the server's reply. Every
 * status, error and reply is appended to one text view.
 */
using System;
using Android.App;
using Android.Net;
using Android.OS;
using Android.Widget;
using Mobile.Entity;
using NetworkCommsDotNet;

namespace Mobile.Client
{
    [Activity(Label = "Mobile.Client", MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : Activity
    {
        public ConnectionInfo connInfo;
        int count = 1;
        /// <summary>
        /// Read from the MOBILE_SERVER environment variable when it is set, otherwise the built-in
        /// fallback address is used.
        /// </summary>
        private string ServerIP = Environment.GetEnvironmentVariable("MOBILE_SERVER") ?? "203.0.113.10";
        private int ServerPort = 3003;
        /// <summary>
        /// Stays null until a connect succeeds, and loginButton_Click refuses to log in while it is
        /// null.
        /// </summary>
        Connection newTcpConnection;
        Button connButton;
        TextView tvShowMessage;
        EditText etUserName;
        EditText etPassWord;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
           SetContentView(Resource.Layout.Main);
            Button loginButton = FindViewById<Button>(Resource.Id.MyButton);
            loginButton.Click += loginButton_Click;
            connButton = FindViewById<Button>(Resource.Id.ConnectButton);
            connButton.Click +=connButton_Click;
            tvShowMessage = FindViewById<TextView>(Resource.Id.mainText);
            etUserName = FindViewById<EditText>(Resource.Id.etUserName);
            etPassWord = FindViewById<EditText>(Resource.Id.etPassWord);
            //判断手机是否链接着网络
            if (NetConnected())
            {
                AppendMessage("网络状态：可用");
            }
            else
            {
                AppendMessage("无网络，请先设置网络");
            }
        }

    
        /// <summary>
        /// A failed connect shows the exception text and leaves the button enabled for another try.
        /// A successful one disables the button, so the stored connection is not replaced.
        /// </summary>
        private void connButton_Click(object sender, EventArgs e)
        {
            connInfo = new ConnectionInfo(ServerIP, ServerPort);
            try
            {
                newTcpConnection =TCPConnection.GetConnection(connInfo, true);
            }
            catch (Exception ex)
            {
                AppendMessage(ex.Message);
                return;
            }
           connButton.Text = "连接成功";
            connButton.Enabled = false;
            

        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            if (newTcpConnection == null)
            {
                AppendMessage("请先连接服务器");
                return;
            }

            Users user = new Users();
            user.Name = etUserName.Text;
            user.PassWord = etPassWord.Text;

            ResMessage res;
            try
            {
                // Blocks the UI thread until a ResLogin reply arrives or 5000 ms pass. A timeout
                // or send failure lands in the catch.
                res =newTcpConnection.SendReceiveObject<ResMessage>("UserLogin", "ResLogin", 5000, user);
            }
            catch (Exception ex)
            {
                AppendMessage(ex.Message);
                return;
            }
            if (res.Message == "登陆成功")
            {
                AppendMessage("登陆成功");
            }
            else
            {
                AppendMessage(res.Message);
            }
        }


        /// <summary>
        /// Default Serializer
        /// </summary>
        public DPSBase.DataSerializer Serializer { get; set; }

        public void AppendMessage(string message)
        {
            // The newline goes before each message, so the text view's content starts with a line
            // break.
            tvShowMessage.Text += System.Environment.NewLine + message;
        }

        private bool NetConnected()
        {
            ConnectivityManager connMan = (ConnectivityManager)GetSystemService(ConnectivityService);
            // With ?., a network type the device lacks counts as not connected instead of
            // throwing.
            if (connMan.GetNetworkInfo(ConnectivityType.Mobile)?.IsConnected == true || connMan.GetNetworkInfo(ConnectivityType.Wifi)?.IsConnected == true)
            {
                return true;
            }

            else
            return false;

        }

    }
}
