/*
 * Saves a user built from two command-line arguments through DoUsers, then prints every stored
 * user's ID and name, followed by the total count.
 */
using System;
using Mobile.Business;
using Mobile.Entity;

namespace Mobile.Examples
{
    class Program
    {
        static void Main(string[] args)
        {
            Users user = new Users();
            user.Name = args[0];
            user.PassWord = args[1];
            DoUsers.Save(user);
            foreach (Users each in DoUsers.GetAll())
            {
                Console.WriteLine(each.ID + " " + each.Name);
            }
            Console.WriteLine(DoUsers.GetCount());
        }
    }
}
