// Stand-in for SQL Server: a small Entity Framework 6 provider that turns the command trees of the
// service's four data jobs into SQLite SQL, every value a parameter, and runs it through Mono's
// ADO.NET provider Mono.Data.Sqlite. Trees that those jobs don't produce are not supported.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace WcfServiceLibrary1
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // A fixed token, never read from the connection; the SQL Server provider opens the
            // connection and picks its token from the server version.
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand command = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateCommand();
            foreach (var parameter in commandTree.Parameters)
            {
                // Each parameter gets only its name here, with no type or size taken from the
                // tree, whereas the SQL Server provider sets these from the parameter's type.
                AddParameter(command, parameter.Key, null);
            }
            command.CommandText = new SqliteSqlGenerator { Command = command }.Sql(commandTree);
            return CreateCommandDefinition(command);
        }

        internal static string AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
            return "@" + name;
        }
    }

    class SqliteSqlGenerator
    {
        public DbCommand Command;

        public string Sql(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query)
            {
                return Sql(query.Query);
            }
            var modification = (DbModificationCommandTree)tree;
            string table = Quote(((DbScanExpression)modification.Target.Expression).Target.Name);
            if (tree is DbInsertCommandTree insert)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>();
                return "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Column(c))) + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")";
            }
            var update = (DbUpdateCommandTree)tree;
            return "UPDATE " + table + " AS " + Quote(update.Target.VariableName) + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + Sql(c.Value))) + " WHERE " + Sql(update.Predicate);
        }

        string Sql(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Quote(scan.Target.Name);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input.Expression, filter.Input.VariableName) + " WHERE " + Sql(filter.Predicate);
                case DbProjectExpression project:
                    var row = (DbNewInstanceExpression)project.Projection;
                    return "SELECT " + Columns(row.Arguments.Select(Sql), row.ResultType) + " FROM " + From(project.Input.Expression, project.Input.VariableName);
                case DbGroupByExpression groupBy when groupBy.Keys.Count == 0:
                    var aggregates = groupBy.Aggregates.Select(a => ((DbFunctionAggregate)a).Function.Name + "(" + Sql(a.Arguments[0]) + ")");
                    return "SELECT " + Columns(aggregates, ((CollectionType)groupBy.ResultType.EdmType).TypeUsage) + " FROM " + From(groupBy.Input.Expression, groupBy.Input.VariableName);
                case DbLimitExpression limit:
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
                case DbPropertyExpression property:
                    return Quote(((DbVariableReferenceExpression)property.Instance).VariableName) + "." + Quote(property.Property.Name);
                case DbComparisonExpression equals when equals.ExpressionKind == DbExpressionKind.Equals:
                    return "(" + Sql(equals.Left) + " = " + Sql(equals.Right) + ")";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbConstantExpression constant:
                    // Constants go to the command as parameters named c plus the current parameter
                    // count, unlike the SQL Server provider, which writes them into the SQL as
                    // literals.
                    return SqliteProviderServices.AddParameter(Command, "c" + Command.Parameters.Count, constant.Value);
                case DbNullExpression _:
                    return "NULL";
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        string From(DbExpression input, string variableName)
        {
            return "(" + Sql(input) + ") AS " + Quote(variableName);
        }

        static string Columns(IEnumerable<string> values, TypeUsage rowType)
        {
            return string.Join(", ", values.Zip(((RowType)rowType.EdmType).Properties, (value, column) => value + " AS " + Quote(column.Name)));
        }

        static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }

    class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        const string Xml = @"<ProviderManifest Namespace=""SQLite"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""integer"" PrimitiveTypeKind=""Int64"" />
<Type Name=""int"" PrimitiveTypeKind=""Int32"" />
<Type Name=""decimal"" PrimitiveTypeKind=""Decimal""><FacetDescriptions><Precision Minimum=""1"" Maximum=""38"" DefaultValue=""18"" Constant=""false"" /><Scale Minimum=""0"" Maximum=""38"" DefaultValue=""8"" Constant=""false"" /></FacetDescriptions></Type>
<Type Name=""datetime"" PrimitiveTypeKind=""DateTime""><FacetDescriptions><Precision DefaultValue=""3"" Constant=""true"" /></FacetDescriptions></Type>
<Type Name=""nvarchar"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength DefaultValue=""4000"" Constant=""true"" /><Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
</Types></ProviderManifest>";

        public SqliteProviderManifest()
            : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.Create(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind), storeType.Facets);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Always throws in this stub, while the SQL Server manifest maps each EDM primitive
            // type to a store type.
            throw new NotSupportedException();
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Also throws here, whereas the SQL Server manifest answers this with its store schema
            // definition and mapping.
            throw new NotSupportedException();
        }
    }
}
