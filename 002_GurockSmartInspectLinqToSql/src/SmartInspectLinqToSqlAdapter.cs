using System;
using System.IO;
using System.Text;

namespace Gurock.SmartInspect.LinqToSql {
    /// <summary>
    /// The <see cref="SmartInspectLinqToSqlAdapter"/> enables LINQ-to-SQL query logging
    /// in SmartInspect.
    /// </summary>
    /// <remarks>
    /// This adapter currently supports the following features and properties:
    /// <ul>
    ///   <li>LINQ-to-SQL queries can be represented as SmartInspect SQL log entries.</li>
    ///   <li>The title length for SQL log entries is configurable.</li>
    ///   <li>The title prefix for SQL log entries is configurable.</li>
    ///   <li>The SmartInspect session can be customized or set to the default to log to.</li>
    /// </ul>
    /// </remarks>
    public class SmartInspectLinqToSqlAdapter : TextWriter {
        private const string CONTEXT_PREFIX = "-- Context";
        private const string DEFAULT_TITLE_PREFIX = "Linq: ";
        private const int DEFAULT_TITLE_LIMIT = 100;

        /// <summary>
        /// Every entry goes to this session, and it is fixed at construction.
        /// </summary>
        private Session fSession;
        private StringBuilder fText;
        private string fTitlePrefix;
        private int fTitleLimit;
        
        /// <summary>
        /// Creates a new instance of this class using the SmartInspect
        /// object's default session.
        /// </summary>
        public SmartInspectLinqToSqlAdapter()
            : this(SiAuto.Main) {
        }
        
        /// <summary>
        /// Creates a new instance of this class using the SmartInspect
        /// object's session with the specified name.
        /// </summary>
        public SmartInspectLinqToSqlAdapter(string sessionName)
            : this(SiAuto.Si.AddSession(sessionName)) {
        }
        
        /// <summary>
        /// Creates a new instance of this class using the specified
        /// SmartInspect session.
        /// </summary>
        public SmartInspectLinqToSqlAdapter(Session session) {
            fSession = session;
            fText = new StringBuilder();
            fTitlePrefix = DEFAULT_TITLE_PREFIX;
            fTitleLimit = DEFAULT_TITLE_LIMIT;
        }
        
        /// <summary>
        /// Gets or sets a value defining the title prefix for SQL log entries.
        /// </summary>
        /// <remarks>
        /// By default, SQL log entries use the title prefix "Linq: ". Set this
        /// property to specify a custom title prefix.
        /// </remarks>
        public string TitlePrefix {
            get {
                return fTitlePrefix;
            }
            set {
                fTitlePrefix = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value defining the limit for title lengths
        /// of SQL log entries.
        /// </summary>
        /// <remarks>
        /// By default, title lengths are limited to 100 characters. If
        /// a query is longer than this length, the query title will be
        /// truncated to the specified limit and appended by an ellipsis
        /// (...).<br/>
        /// Specify 0 to disable the title limit mechanism at all.
        /// </remarks>
        public int TitleLimit {
            get {
                return fTitleLimit;
            }
            set {
                fTitleLimit = value;
            }
        }
        
        /// <summary>
        /// Gets the SmartInspect session used by this class to transmit
        /// log data.
        /// </summary>
        public Session Session {
            get {
                return fSession;
            }
        }

        private string FormatTitle(string sql) {
            // The title holds the whole buffered text, so it includes the "-- Context" line and
            // the line breaks.
            string title = fTitlePrefix + sql;

            // A limit of 0 or below turns truncation off.
            if (fTitleLimit > 0 && title.Length > fTitleLimit) {
                // The cut applies to prefix plus SQL, so the prefix counts against the limit. With
                // the default prefix (6 characters) and limit 100, only the first 94 SQL
                // characters remain, and " ..." makes the title 104 long.
                return title.Substring(0, fTitleLimit) + " ...";
            }
            else {
                return title;
            }
        }

        /// <summary>Writes a string to the underlying data store.</summary>
        /// <param name="value">The string to write.</param>
        public override void Write(string value) {
            // Null writes add nothing and never trigger logging.
            if (value == null) {
                return;
            }

            this.fText.Append(value);
            // Each Write call becomes its own line, so the logged SQL keeps the line breaks
            // between pieces even though WriteLine just forwards here.
            this.fText.Append(Environment.NewLine);

            // LINQ to SQL writes the "-- Context" line at the end of each query, so that line
            // marks a full query: everything buffered so far is logged as one SQL entry. Text
            // written before any such line stays buffered.
            if (value.StartsWith(CONTEXT_PREFIX)) {
                string text = fText.ToString();
                fSession.LogSql(FormatTitle(text), text);
                // Clearing the buffer keeps the next query from repeating this one. Reusing the
                // builder avoids a new allocation per query.
                fText.Length = 0;
            }
        }

        /// <summary>Writes a string with a line terminator to the underlying data store.</summary>
        /// <param name="value">The string to write with a line terminator.</param>
        public override void WriteLine(string value) {
            // Write already ends each piece with a line break, so forwarding gives WriteLine the
            // same output without a doubled terminator.
            Write(value);
        }

        /// <summary>
        /// Returns the <see cref="Encoding">character encoding</see> 
        /// used to write the data to the underlying data store.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
