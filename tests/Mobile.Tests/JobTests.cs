/*
 * xUnit tests cover the user store, the login answers, and a full client-to-server login. Each
 * test runs against its own temporary SQLite file. Parallel runs are disabled because the
 * environment variables and the server's fixed port 3003 are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.Widget;
using Mobile.Client;
using Mobile.Business;
using Mobile.Entity;
using Mobile.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mobile.Tests
{
    public class JobTests
    {
        public JobTests()
        {
            // xUnit builds a new instance for every test, so each test starts with an empty
            // database file.
            Environment.SetEnvironmentVariable("MOBILE_DB", "Data Source=" + Path.GetTempFileName());
        }

        [Fact]
        public void SaveFindPageCountDelete()
        {
            Users first = new Users { Name = "a", PassWord = "1" };
            Assert.True(DoUsers.Save(first));
            Assert.True(first.ID > 0);
            DoUsers.Save(new Users { Name = "b", PassWord = "2" });
            first.PassWord = "3";
            // Saving the same object again, now carrying its ID, changes the stored password
            // instead of adding a row, as the next two asserts check.
            Assert.True(DoUsers.Save(first));
            Assert.Equal("3", DoUsers.GetByUserName("a").PassWord);
            Assert.Equal(new[] { "a", "b" }, DoUsers.GetAll().Select(u => u.Name));
            int itemCount;
            // Page 2 of size 1 holds only the second user by ID, while itemCount still counts both
            // rows.
            Assert.Equal("b", Assert.Single(DoUsers.GetPage(2, 1, out itemCount)).Name);
            Assert.Equal(2, itemCount);
            Assert.True(DoUsers.Delete(first.ID));
            Assert.Equal(1, DoUsers.GetCount());
        }

        [Fact]
        public void LoginAnswers()
        {
            DoUsers.Save(new Users { Name = "a", PassWord = "1" });
            Assert.Equal("登陆成功", DoUsers.Login("a", "1"));
            Assert.Equal("密码不正确", DoUsers.Login("a", "2"));
            Assert.Equal("用户不存在", DoUsers.Login("b", ""));
        }

        [Fact]
        public void LoginThroughTheClient()
        {
            DoUsers.Save(new Users { Name = "a", PassWord = "1" });
            Environment.SetEnvironmentVariable("MOBILE_SERVER", "127.0.0.1");
            Program.Start();
            MainActivity activity = new MainActivity();
            activity.Launch();
            TextView text = activity.FindViewById<TextView>(Resource.Id.mainText);
            Button connect = activity.FindViewById<Button>(Resource.Id.ConnectButton);
            Button login = activity.FindViewById<Button>(Resource.Id.MyButton);
            activity.FindViewById<EditText>(Resource.Id.etUserName).Text = "a";
            activity.FindViewById<EditText>(Resource.Id.etPassWord).Text = "1";
            login.PerformClick();
            // Before connect is clicked, login only writes a message to the text view, checked
            // here by its ending.
            Assert.EndsWith("请先连接服务器", text.Text);
            connect.PerformClick();
            Assert.Equal("连接成功", connect.Text);
            Assert.False(connect.Enabled);
            login.PerformClick();
            Assert.EndsWith("登陆成功", text.Text);
            // The server listens on IPAddress.Any, which is IPv4 only, so nothing answers at ::1
            // and the failed connect leaves the button enabled.
            Environment.SetEnvironmentVariable("MOBILE_SERVER", "::1");
            activity = new MainActivity();
            activity.Launch();
            connect = activity.FindViewById<Button>(Resource.Id.ConnectButton);
            connect.PerformClick();
            Assert.True(connect.Enabled);
            // This listener accepts connections but never replies, so the second connect reaches
            // it and the login click waits on a server that does not answer; the test asserts
            // nothing about that outcome.
            TcpListener silent = new TcpListener(IPAddress.IPv6Loopback, 3003);
            silent.Start();
            connect.PerformClick();
            activity.FindViewById<Button>(Resource.Id.MyButton).PerformClick();
            silent.Stop();
        }
    }
}
