/*
 * Maps user rows from DBUsers readers into Users entities, and exposes save, delete, count, full
 * and paged listing, and a login check over them. Single-user lookups go through
 * PopulateFromReader, which reads only the first row. Lists go through LoadListFromReader, which
 * reads every row and closes the reader. Save picks Update or Create from the ID, and Create
 * writes the new ID back onto the entity.
 */
using System;
using System.Collections.Generic;
using Mobile.Data;
using Mobile.Entity;
using System.Data;
namespace Mobile.Business
{
    public class DoUsers
    {
        private static Mobile.Entity.Users GetUsers(int id)
        {
            using (IDataReader reader = DBUsers.GetOne(id))
            {
                return PopulateFromReader(reader);
            }
        }
        /// <summary>
        /// Reads at most one row. If the reader has no rows, the returned Users keeps the values
        /// its constructor gives, so callers get an object rather than null.
        /// </summary>
        private static Users PopulateFromReader(IDataReader reader)
        {
            Users users = new Users();

            if (reader.Read())
            {
                users.ID = Convert.ToInt32(reader["ID"]);
                users.Name = reader["Name"].ToString();
                users.PassWord = reader["PassWord"].ToString();
            }
            return users;
        }
        private static bool Create(Users users)
        {
            // The ID from DBUsers.Create overwrites the entity's ID, so a later Save on the same
            // object takes the Update branch. A returned ID of zero or less counts as failure.
            users.ID = DBUsers.Create(users.Name, users.PassWord);
            return users.ID > 0;
        }
        private static bool Update(Users users)
        {
            return DBUsers.Update(users.ID, users.Name, users.PassWord);
        }
        public static bool Save(Users users)
        {
            //如果执行更新则执行Update否则执行Create添加
            if (users.ID > 0)
            {
                return Update(users);
            }
            else
            {
                return Create(users);
            }
        }
        public static bool Delete(int id)
        {
            return DBUsers.Delete(id);
        }
        public static int GetCount()
        {
            return DBUsers.GetCount();
        }
        private static IList<Users> LoadListFromReader(IDataReader reader)
        {
            IList<Users> list = new  List<Mobile.Entity.Users>();
            // The finally block closes the reader even when a conversion throws. GetAll and
            // GetPage rely on this because they do not dispose the reader themselves.
            try
            {
                while (reader.Read())
                {
                    Users user = new Mobile.Entity.Users();
                    user.ID = Convert.ToInt32(reader["ID"]);
                    user.Name = reader["Name"].ToString();
                    user.PassWord = reader["PassWord"].ToString();
                    list.Add(user);
                }
            }
            finally
            {
                reader.Close();
            }
            return list;
        }
        public static IList<Mobile.Entity.Users> GetAll()
        {
            IDataReader reader = DBUsers.GetAll();
            return LoadListFromReader(reader);
        }
        public static IList<Mobile.Entity.Users> GetPage(int pageNumber, int pageSize, out int itemCount)
        {
            // itemCount is passed straight through from DBUsers.GetPage.
            IDataReader reader = DBUsers.GetPage(pageNumber, pageSize, out itemCount);
            return LoadListFromReader(reader);
        }
        #region 登录相关
        /// <summary>
        /// 用户登录验证
        /// </summary>
        public static string Login(string username, string password)
        {
            using (IDataReader reader = DBUsers.GetOneByUserName(username))
            {
                string flag = "登录不成功";
                Mobile.Entity.Users users = PopulateFromReader(reader);
                // The result is one of three fixed messages. ID -1 gives user-not-found, an equal
                // PassWord gives success, and anything else gives wrong password.
                if (users.ID == -1)
                {
                    flag = "用户不存在";
                }
                else if (users.PassWord == password)
                {
                    flag = "登陆成功";
                }
                else
                {
                    flag = "密码不正确";
                }
                return flag;
            }
        }
        /// <summary>
        /// 根据用户名获取用户
        /// </summary>
        public static Mobile.Entity.Users GetByUserName(string userName)
        {
            using (IDataReader reader = DBUsers.GetOneByUserName(userName))
            {
                // Like GetUsers, this returns a Users object even when no row matches.
                return PopulateFromReader(reader);
            }
        }
        #endregion

    }
}
