/*
 * Drives the client activity from the command line. It launches the activity, fills in the user
 * name and password from the first two arguments, clicks connect and then login, and prints the
 * main text view.
 */
using System;
using Android.Widget;
using Mobile.Client;

namespace Mobile.Examples
{
    class Program
    {
        static void Main(string[] args)
        {
            MainActivity activity = new MainActivity();
            activity.Launch();
            // Fewer than two arguments throws IndexOutOfRangeException here.
            activity.FindViewById<EditText>(Resource.Id.etUserName).Text = args[0];
            activity.FindViewById<EditText>(Resource.Id.etPassWord).Text = args[1];
            activity.FindViewById<Button>(Resource.Id.ConnectButton).PerformClick();
            activity.FindViewById<Button>(Resource.Id.MyButton).PerformClick();
            Console.WriteLine(activity.FindViewById<TextView>(Resource.Id.mainText).Text);
        }
    }
}
