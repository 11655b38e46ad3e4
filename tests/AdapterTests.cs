/*
 * Checks, through captured console output, how the adapter handles the lines written to it: it
 * holds them until a line starting with the context comment arrives, then logs the held text once,
 * as both title and body, to its session.
 */
using System;
using Gurock.SmartInspect.LinqToSql;
using Xunit;

namespace Tests {
    public class AdapterTests {
        const string Context = "-- Context: SqlProvider(Sql2008)";
        static readonly string NL = Environment.NewLine;

        /// <summary>
        /// The context line ends the query, so each call of this helper logs exactly one entry.
        /// </summary>
        static string Query(SmartInspectLinqToSqlAdapter adapter, string sql) {
            return Output.Capture(() => {
                adapter.WriteLine(sql);
                adapter.WriteLine(Context);
            });
        }

        [Fact]
        public void LogsEachQueryOnceAtTheContextLine() {
            SmartInspectLinqToSqlAdapter adapter = new SmartInspectLinqToSqlAdapter();

            // Without a context line nothing is printed, and the null write adds nothing; the
            // SELECT stays held and opens the next logged query.
            Assert.Equal("", Output.Capture(() => {
                adapter.WriteLine("SELECT [Id] FROM [Orders]");
                adapter.Write((string) null);
            }));
            string query = "SELECT [Id] FROM [Orders]" + NL + "-- @p0: Input Int [1]" + NL + Context + NL;
            Assert.Equal("[Main] Linq: " + query + NL + query + NL, Query(adapter, "-- @p0: Input Int [1]"));

            // Logging empties the buffer, so this query holds only its own lines.
            string next = "SELECT 2" + NL + Context + NL;
            Assert.Equal("[Main] Linq: " + next + NL + next + NL, Query(adapter, "SELECT 2"));
        }

        [Fact]
        public void LogsToTheNamedSession() {
            Assert.StartsWith("[Orders] Linq: SELECT 1", Query(new SmartInspectLinqToSqlAdapter("Orders"), "SELECT 1"));
        }

        [Fact]
        public void CutsTheTitleAtTheLimitUnlessItIsZero() {
            SmartInspectLinqToSqlAdapter adapter = new SmartInspectLinqToSqlAdapter();
            string query = "SELECT * FROM [Orders]" + NL + Context + NL;

            adapter.TitleLimit = 10;
            // The expected title keeps ten characters, counting the "Linq: " prefix, and then adds
            // " ...".
            Assert.StartsWith("[Main] Linq: SELE ..." + NL + query, Query(adapter, "SELECT * FROM [Orders]"));

            adapter.TitleLimit = 0;
            Assert.Equal("[Main] Linq: " + query + NL + query + NL, Query(adapter, "SELECT * FROM [Orders]"));
        }
    }
}
