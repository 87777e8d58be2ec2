/*
 * Supplies the database connection string, read once from the ConnectionString app setting.
 */
using System;
using System.Configuration;

namespace Innovation.Dal
{
    public class Conn
    {
        static String _conn = ConfigurationSettings.AppSettings["ConnectionString"];
        public static String SqlConn
        {
            get { return _conn; }
        }

    }
}
