/*
 * Holds the current user's name, password and login flag, and sends each account request through
 * Form1.sendmsg as fields joined by "&&", ending with "&&".
 */
namespace win8startmenu
{
    /// <summary>
    /// 在线账户
    /// </summary>
    public class account
    {
        public string accountname;
        public string password;
        public bool IfLogin = false;
        public reg accsetup;//打开的注册窗口

        public void reg(string name, string pwd)
        {
            Form1.sendmsg("reg&&" + name + "&&" + pwd + "&&");
        }

        public void login(string name, string pwd)
        {
            // The credentials are stored before any reply, so they stay set even when the login
            // fails.
            accountname = name;
            password = pwd;
            Form1.sendmsg("login&&" + name + "&&" + pwd + "&&");
        }

        /// <summary>
        /// 登录成功：开始积分检测，返回用户名
        /// </summary>
        public string online()
        {
            IfLogin = true;
            Form1.GetPoint();
            return accountname;
        }

        public string GetNameAndPassword()
        {
            // E.g. dave and pw give "dave&&pw", the middle of the sort and exchange requests.
            return accountname + "&&" + password;
        }
    }
}
