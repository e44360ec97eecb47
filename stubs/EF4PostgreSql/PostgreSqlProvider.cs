// Stand-in: an Entity Framework 4 store provider for PostgreSQL. EF4 ships none and no served package has one,
// so this one hands the ADO.NET work to Npgsql and turns the command trees that EF4 builds for the School model
// (project and filter over scans; insert, update and delete with RETURNING) into PostgreSQL,
// with every value sent as a parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;

namespace EF4PostgreSql
{
    public sealed class PostgreSqlFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly PostgreSqlFactory Instance = new PostgreSqlFactory();

        public override DbConnection CreateConnection()
        {
            return NpgsqlFactory.Instance.CreateConnection();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? PostgreSqlServices.Instance : null;
        }
    }

    public sealed class PostgreSqlServices : DbProviderServices
    {
        public static readonly PostgreSqlServices Instance = new PostgreSqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed here and the connection is never read; GetDbProviderManifest
            // ignores it and always builds the same manifest.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PostgreSqlManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            SqlGenerator generator = new SqlGenerator(command);
            command.CommandText = generator.Generate(commandTree);
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter(parameter.Key, PostgreSqlManifest.GetDbType(parameter.Value)));
            }
            return this.CreateCommandDefinition(command);
        }
    }

    public sealed class PostgreSqlManifest : DbXmlEnabledProviderManifest
    {
        private const string Xml =
            "<ProviderManifest Namespace=\"PostgreSql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"int4\" PrimitiveTypeKind=\"Int32\" />" +
            "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions>" +
            "<MaxLength Minimum=\"1\" Maximum=\"1073741823\" DefaultValue=\"1073741823\" Constant=\"false\" />" +
            "<Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"numeric\" PrimitiveTypeKind=\"Decimal\"><FacetDescriptions>" +
            "<Precision Minimum=\"1\" Maximum=\"38\" DefaultValue=\"38\" Constant=\"false\" />" +
            "<Scale Minimum=\"0\" Maximum=\"38\" DefaultValue=\"8\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions>" +
            "<Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"bytea\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions>" +
            "<MaxLength Minimum=\"1\" Maximum=\"1073741823\" DefaultValue=\"1073741823\" Constant=\"false\" />" +
            "<FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "</Types></ProviderManifest>";

        public PostgreSqlManifest() : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            // The store type is chosen by primitive kind alone, taking the first match, while
            // facets such as MaxLength or Precision on the model type are not considered.
            return TypeUsage.CreateDefaultTypeUsage(this.GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information request throws here; Entity Framework asks the manifest through
            // this method for store schema definitions and mappings, so anything that needs them
            // fails with NotSupportedException.
            throw new NotSupportedException(informationType);
        }

        internal static DbType GetDbType(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }
    }

    /// <summary>
    /// Writes one command tree as PostgreSQL; each input of a query becomes a subquery named after its binding.
    /// </summary>
    internal sealed class SqlGenerator
    {
        private readonly NpgsqlCommand command;
        private bool modification;

        public SqlGenerator(NpgsqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return this.Query(query.Query);
            }
            this.modification = true;
            DbInsertCommandTree insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                IEnumerable<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>();
                return "INSERT INTO " + Table(insert.Target) + " (" + string.Join(", ", clauses.Select(c => this.Scalar(c.Property))) +
                    ") VALUES (" + string.Join(", ", clauses.Select(c => this.Scalar(c.Value))) + ")" + this.Returning(insert.Returning);
            }
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                return "UPDATE " + Table(update.Target) + " SET " +
                    string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => this.Scalar(c.Property) + " = " + this.Scalar(c.Value))) +
                    " WHERE " + this.Scalar(update.Predicate) + this.Returning(update.Returning);
            }
            DbDeleteCommandTree delete = (DbDeleteCommandTree)tree;
            return "DELETE FROM " + Table(delete.Target) + " WHERE " + this.Scalar(delete.Predicate);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string Table(DbExpressionBinding target)
        {
            return Quote(((DbScanExpression)target.Expression).Target.Name);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? string.Empty : " RETURNING " + this.Columns((DbNewInstanceExpression)returning);
        }

        private string Columns(DbNewInstanceExpression row)
        {
            IList<EdmProperty> names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => this.Scalar(a) + " AS " + Quote(names[i].Name)));
        }

        private string From(DbExpressionBinding binding)
        {
            DbScanExpression scan = binding.Expression as DbScanExpression;
            string source = scan != null ? Quote(scan.Target.Name) : "(" + this.Query(binding.Expression) + ")";
            return " FROM " + source + " AS " + Quote(binding.VariableName);
        }

        private string Query(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Project:
                    DbProjectExpression project = (DbProjectExpression)e;
                    return "SELECT " + this.Columns((DbNewInstanceExpression)project.Projection) + this.From(project.Input);
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)e;
                    return "SELECT *" + this.From(filter.Input) + " WHERE " + this.Scalar(filter.Predicate);
                default:
                    // Only project and filter queries become SQL; command trees with sorts, joins,
                    // limits or other shapes that Entity Framework can produce throw
                    // NotSupportedException.
                    throw new NotSupportedException("Query expression " + e.ExpressionKind);
            }
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    DbPropertyExpression property = (DbPropertyExpression)e;
                    string column = Quote(property.Property.Name);
                    return this.modification ? column : this.Scalar(property.Instance) + "." + column;
                case DbExpressionKind.VariableReference:
                    return Quote(((DbVariableReferenceExpression)e).VariableName);
                case DbExpressionKind.Constant:
                    NpgsqlParameter parameter = this.command.Parameters.AddWithValue("p" + this.command.Parameters.Count, ((DbConstantExpression)e).Value);
                    return "@" + parameter.ParameterName;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.And:
                    return this.Binary((DbBinaryExpression)e, " AND ");
                case DbExpressionKind.Equals:
                    return this.Binary((DbBinaryExpression)e, " = ");
                default:
                    // Scalar translation covers only properties, variables, constants, parameters,
                    // NULL, AND and equality; any other comparison or function throws.
                    throw new NotSupportedException("Scalar expression " + e.ExpressionKind);
            }
        }

        private string Binary(DbBinaryExpression e, string op)
        {
            return "(" + this.Scalar(e.Left) + op + this.Scalar(e.Right) + ")";
        }
    }
}
