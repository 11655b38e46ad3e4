// Small replacement for the logging library that the LINQ-to-SQL adapter logs to, written from the
// adapter's calls alone (no registry serves it): a session writes each entry to standard output.
using System;

namespace Gurock.SmartInspect {
    public class Session {
        private string fName;

        public Session(string name) {
            fName = name;
        }

        public void LogSql(string title, string sql) {
            Console.WriteLine("[" + fName + "] " + title);
            Console.WriteLine(sql);
        }
    }

    public class Sessions {
        public Session AddSession(string name) {
            return new Session(name);
        }
    }

    public static class SiAuto {
        public static readonly Sessions Si = new Sessions();
        public static readonly Session Main = Si.AddSession("Main");
    }
}
