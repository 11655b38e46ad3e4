using Gurock.SmartInspect.LinqToSql;

namespace Example {
    /// <summary>
    /// Plays the part of LINQ to SQL's DataContext: writes into the adapter what
    /// DataContext.Log receives for two queries, so two SQL entries are logged.
    /// </summary>
    class Program {
        static void Main() {
            SmartInspectLinqToSqlAdapter log = new SmartInspectLinqToSqlAdapter();

            log.WriteLine("SELECT [t0].[Id], [t0].[Name] FROM [dbo].[Customers] AS [t0] WHERE [t0].[Id] = @p0");
            log.WriteLine("-- @p0: Input Int (Size = -1; Prec = 0; Scale = 0) [1]");
            log.WriteLine("-- Context: SqlProvider(Sql2008) Model: AttributedMetaModel Build: 4.8.4161.0");

            log.WriteLine("UPDATE [dbo].[Customers] SET [Name] = @p1 WHERE [Id] = @p0");
            log.WriteLine("-- @p0: Input Int (Size = -1; Prec = 0; Scale = 0) [1]");
            log.WriteLine("-- @p1: Input NVarChar (Size = 4000; Prec = 0; Scale = 0) [Ada]");
            log.WriteLine("-- Context: SqlProvider(Sql2008) Model: AttributedMetaModel Build: 4.8.4161.0");
        }
    }
}
