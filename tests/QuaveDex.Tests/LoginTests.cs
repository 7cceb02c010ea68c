/*
 * Tests login and the serial number against the program's own classes, each inside a StandIn
 * scope. A VIP login is checked for the user it sets, the settings it saves and the partner exams
 * left in a private FrMain field read by reflection. Failed logins are checked for leaving no user
 * and for the texts of the boxes that Dialogs clicks shut. The serial number test deletes its file
 * and clears the private static _sn field before each of two reads, expecting the same
 * 32-character value both times.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Utilities;
using Xunit;

namespace QuaveDex.Tests
{
    public class LoginTests
    {
        [Fact]
        public void VipLoginSetsAndSavesTheUserAndHandsOnThePartnerExams()
        {
            using (new StandIn())
            using (FrMain main = new FrMain())
            {
                // Start from an empty shared user, so the asserts below can only pass on what
                // Login sets.
                UserInfoInstance.Instance = new UserInfo();
                Assert.True(new frLogin(main).Login("vipeditor", "654321"));

                Assert.Equal("u2001", UserInfoInstance.Instance.UserID);
                Assert.True(UserInfoInstance.Instance.isVIP);
                // The stored name is encrypted, so it is compared after DEncrypt.
                Assert.Equal("vipeditor", EncryptUtils.DEncrypt(UserInfoInstance.Instance.UserName));
                // Reload rereads the persisted settings, so this checks what was saved and not
                // only the in-memory value.
                Properties.Settings.Default.Reload();
                Assert.Contains("u2001", Properties.Settings.Default.UserJson);
                ExamInfomation partner = (ExamInfomation)typeof(FrMain).GetField("_cpExamInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                Assert.Contains(partner.Exams, e => e.ExamName == "护士执业资格");
                // The user is a static instance shared by every test, so it is reset before
                // leaving.
                UserInfoInstance.Instance = new UserInfo();
            }
        }

        [Fact]
        public void WrongPasswordOrEmptyNameLeavesNoUser()
        {
            using (new StandIn())
            using (FrMain main = new FrMain())
            using (Dialogs dialogs = new Dialogs())
            {
                UserInfoInstance.Instance = new UserInfo();
                Assert.False(new frLogin(main).Login("teacher", "wrong"));
                Assert.False(new frLogin(main).Login("", "123456"));

                Assert.Null(UserInfoInstance.Instance.UserID);
                // The messages appear in call order: the wrong password first, then the empty
                // name.
                Assert.Equal(new[] { "用户名或密码错误！", "请输入用户名和密码！" }, dialogs.Shown);
            }
        }

        [Fact]
        public void SerialNumberKeepsItsValueAcrossAFreshReadOfItsFile()
        {
            using (new StandIn())
            {
                File.Delete(AppConfig.SerialNumberFullPath);
                FieldInfo cached = typeof(SerialNumber).GetField("_sn", BindingFlags.Static | BindingFlags.NonPublic);
                // _sn is static, so the target object passed to SetValue is null.
                cached.SetValue(null, null);
                string first = SerialNumber.Current;

                cached.SetValue(null, null);
                Assert.Equal(first, SerialNumber.Current);
                Assert.Equal(32, first.Length);
            }
        }
    }
}
