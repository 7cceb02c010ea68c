/*
 * Holds the current user in a static field, filled lazily from the UserJson application setting.
 * An empty setting, or JSON that fails to parse, gives a blank UserInfo, and a parse failure is
 * also logged. Assigning a user serializes it back to the setting and saves it, so the next start
 * reloads it.
 */
using System;
using QuaveDex.Entity;
using Newtonsoft.Json;
using QuaveDex.Utilities;

namespace QuaveDex.Core
{
    /// <summary>
    /// 用户信息实例类
    /// </summary>
    public class UserInfoInstance
    {
        private UserInfoInstance() { }

        static UserInfo userInfo;

        /// <summary>
        /// 用户信息实例
        /// </summary>
        public static UserInfo Instance
        {
            get
            {
                if (userInfo == null)
                {
                    // The lock serializes the load; the null test before it is not repeated
                    // inside.
                    lock (lockObj)
                    {
                        try
                        {
                            if (Properties.Settings.Default.UserJson != "")
                            {
                                userInfo = JsonConvert.DeserializeObject<UserInfo>(Properties.Settings.Default.UserJson);
                            }
                            else
                            {
                                userInfo = new UserInfo();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("解析用户信息失败。", ex);
                            userInfo = new UserInfo();
                        }
                    }

                }
                return userInfo;
            }
            set
            {
                if (value == null)
                {
                    // Null is rejected, so Instance is never set to null through this setter.
                    throw new ArgumentNullException("value", "value不能为null。");
                }
                userInfo = value;
                Properties.Settings.Default.UserJson = JsonConvert.SerializeObject(userInfo);
                // Save persists the setting so it survives a restart.
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// As a static field, lockObj is initialized with the type before any Instance access, even
        /// though it is declared after the property.
        /// </summary>
        private static object lockObj = new object();

    }
}
