using System;
using System.IO;
using System.Linq;
using Mobile.Business;
using Mobile.Entity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mobile.Tests
{
    public class StoreTests
    {
        public StoreTests()
        {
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
            Assert.True(DoUsers.Save(first));
            Assert.Equal("3", DoUsers.GetByUserID("a").PassWord);
            Assert.Equal(new[] { "a", "b" }, DoUsers.GetAll().Select(u => u.Name));
            int itemCount;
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
    }
}
