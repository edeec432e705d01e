// A stand-in for an Entity Framework 6 provider for Firebird, which the package feed does not
// serve: writes Firebird dialect 3 SQL for EF query, insert, update and delete command trees.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EntityFramework.Firebird
{
    /// <summary>
    /// Each relational node becomes a SELECT statement; a node that cannot be added to the
    /// statement below it wraps that statement as a derived table. Identifiers are quoted as the
    /// store model names them; booleans are SMALLINT 0/1 in the database.
    /// </summary>
    internal sealed class FbSqlGenerator
    {
        internal sealed class Constant
        {
            public string Name;
            public TypeUsage Type;
            public object Value;
        }

        /// <summary>How a row variable reads: columns of one alias, or a row of nested rows.</summary>
        private abstract class Symbol
        {
        }

        private sealed class TableSymbol : Symbol
        {
            public string Alias;
            public Dictionary<string, string> Columns;
            public string ScalarColumn;

            public string Column(string property)
            {
                string column;
                return Columns != null && Columns.TryGetValue(property, out column) ? column : property;
            }
        }

        private sealed class RowSymbol : Symbol
        {
            public readonly Dictionary<string, Symbol> Members = new Dictionary<string, Symbol>();
        }

        private sealed class Statement
        {
            public string From;
            public string Where;
            public List<string> GroupBy;
            public List<string> OrderBy;
            public string First;
            public string Skip;
            public bool Distinct;
            public List<KeyValuePair<string, string>> Columns;
            public List<TypeUsage> ColumnTypes;
            /// <summary>The row in terms of From's aliases, while Columns is null.</summary>
            public Symbol Symbol;
            /// <summary>The row in terms of Columns' names, for the statement that wraps this one.</summary>
            public Symbol Shape;
            public string Union;

            public bool IsPlain
            {
                get { return Columns == null && First == null && Skip == null && !Distinct && GroupBy == null && Union == null; }
            }
        }

        public readonly List<Constant> Constants = new List<Constant>();
        private readonly Dictionary<string, Symbol> _scope = new Dictionary<string, Symbol>();
        private int _aliases;
        private int _columns;
        private bool _dml;

        public string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                var statement = Relational(query.Query);
                EnsureColumns(statement, query.Query.ResultType);
                return Render(statement);
            }
            _dml = true;
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
                return Insert(insert);
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return Update(update);
            var delete = tree as DbDeleteCommandTree;
            if (delete != null)
                return "DELETE FROM " + Table(delete.Target) + " WHERE " + DmlPredicate(delete.Target, delete.Predicate);
            throw new NotSupportedException("Comando não suportado: " + tree.CommandTreeKind);
        }

        #region Insert, update, delete

        private string Insert(DbInsertCommandTree tree)
        {
            Bind(tree.Target.VariableName, new TableSymbol());
            var columns = new List<string>();
            var values = new List<string>();
            foreach (DbSetClause clause in tree.SetClauses)
            {
                columns.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name));
                values.Add(Value(clause.Value));
            }
            var sql = "INSERT INTO " + Table(tree.Target) + (columns.Count == 0
                ? " DEFAULT VALUES"
                : " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")");
            return sql + Returning(tree.Returning);
        }

        private string Update(DbUpdateCommandTree tree)
        {
            Bind(tree.Target.VariableName, new TableSymbol());
            var sets = new List<string>();
            foreach (DbSetClause clause in tree.SetClauses)
                sets.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name) + " = " + Value(clause.Value));
            if (sets.Count == 0)
            {
                // Only the row count is wanted: set a key column to itself.
                var key = ((EntityType)tree.Target.VariableType.EdmType).KeyMembers[0].Name;
                sets.Add(Quote(key) + " = " + Quote(key));
            }
            return "UPDATE " + Table(tree.Target) + " SET " + string.Join(", ", sets) + " WHERE " + Predicate(tree.Predicate) + Returning(tree.Returning);
        }

        private string DmlPredicate(DbExpressionBinding target, DbExpression predicate)
        {
            Bind(target.VariableName, new TableSymbol());
            return Predicate(predicate);
        }

        private string Returning(DbExpression returning)
        {
            if (returning == null)
                return string.Empty;
            var row = (DbNewInstanceExpression)returning;
            return " RETURNING " + string.Join(", ", row.Arguments.Select(Value));
        }

        private static string Table(DbExpressionBinding target)
        {
            return Table(((DbScanExpression)target.Expression).Target);
        }

        private static string Table(EntitySetBase set)
        {
            return Quote(string.IsNullOrEmpty(set.Table) ? set.Name : set.Table);
        }

        #endregion

        #region Relational expressions

        private Statement Relational(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                {
                    var alias = NewAlias();
                    return new Statement { From = Table(((DbScanExpression)e).Target) + " " + alias, Symbol = new TableSymbol { Alias = alias } };
                }
                case DbExpressionKind.Filter:
                {
                    var filter = (DbFilterExpression)e;
                    var s = Input(filter.Input, x => x.IsPlain);
                    var where = Predicate(filter.Predicate);
                    s.Where = s.Where == null ? where : "(" + s.Where + ") AND (" + where + ")";
                    return s;
                }
                case DbExpressionKind.Project:
                    return Project((DbProjectExpression)e);
                case DbExpressionKind.Sort:
                {
                    var sort = (DbSortExpression)e;
                    var s = Input(sort.Input, x => x.IsPlain && x.OrderBy == null);
                    s.OrderBy = SortKeys(sort.SortOrder);
                    return s;
                }
                case DbExpressionKind.Skip:
                {
                    var skip = (DbSkipExpression)e;
                    var s = Input(skip.Input, x => x.IsPlain && x.OrderBy == null);
                    s.OrderBy = SortKeys(skip.SortOrder);
                    s.Skip = Count(skip.Count);
                    return s;
                }
                case DbExpressionKind.Limit:
                {
                    var limit = (DbLimitExpression)e;
                    var s = Relational(limit.Argument);
                    if (s.First != null || s.Union != null)
                        s = Wrap(s, limit.Argument.ResultType);
                    s.First = Count(limit.Limit);
                    return s;
                }
                case DbExpressionKind.Distinct:
                {
                    var distinct = (DbDistinctExpression)e;
                    var s = Relational(distinct.Argument);
                    if (s.First != null || s.Skip != null || s.Union != null || s.Distinct)
                        s = Wrap(s, distinct.Argument.ResultType);
                    EnsureColumns(s, distinct.Argument.ResultType);
                    s.Distinct = true;
                    return s;
                }
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                {
                    var join = (DbJoinExpression)e;
                    Symbol left, right;
                    var leftFrom = JoinInput(join.Left.Expression, true, out left);
                    var rightFrom = JoinInput(join.Right.Expression, false, out right);
                    Bind(join.Left.VariableName, left);
                    Bind(join.Right.VariableName, right);
                    var kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN "
                        : e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    var row = new RowSymbol();
                    row.Members[join.Left.VariableName] = left;
                    row.Members[join.Right.VariableName] = right;
                    return new Statement { From = leftFrom + kind + rightFrom + " ON " + Predicate(join.JoinCondition), Symbol = row };
                }
                case DbExpressionKind.CrossJoin:
                {
                    var join = (DbCrossJoinExpression)e;
                    var row = new RowSymbol();
                    var from = new List<string>();
                    for (var i = 0; i < join.Inputs.Count; i++)
                    {
                        Symbol symbol;
                        from.Add(JoinInput(join.Inputs[i].Expression, i == 0, out symbol));
                        Bind(join.Inputs[i].VariableName, symbol);
                        row.Members[join.Inputs[i].VariableName] = symbol;
                    }
                    return new Statement { From = string.Join(" CROSS JOIN ", from), Symbol = row };
                }
                case DbExpressionKind.UnionAll:
                {
                    var union = (DbUnionAllExpression)e;
                    var left = Relational(union.Left);
                    EnsureColumns(left, union.Left.ResultType);
                    var right = Relational(union.Right);
                    EnsureColumns(right, union.Right.ResultType);
                    return new Statement
                    {
                        Union = Render(left) + " UNION ALL " + Render(right),
                        Columns = left.Columns,
                        ColumnTypes = left.ColumnTypes,
                        Shape = left.Shape
                    };
                }
                case DbExpressionKind.NewInstance:
                {
                    // A collection built from values, e.g. the single row EF selects constants from.
                    var rows = ((DbNewInstanceExpression)e).Arguments.Select(argument =>
                    {
                        var s = new Statement { From = "RDB$DATABASE" };
                        SetColumns(s, argument);
                        return s;
                    }).ToList();
                    var first = rows[0];
                    if (rows.Count == 1)
                        return first;
                    return new Statement
                    {
                        Union = string.Join(" UNION ALL ", rows.Select(Render)),
                        Columns = first.Columns,
                        ColumnTypes = first.ColumnTypes,
                        Shape = first.Shape
                    };
                }
                default:
                    throw new NotSupportedException("Expressão não suportada pelo provedor Firebird: " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// The statement of a binding's input with the binding's variable bound to its row; it is
        /// wrapped first when the caller cannot add its clause to it.
        /// </summary>
        private Statement Input(DbExpressionBinding input, Func<Statement, bool> canAdd)
        {
            var s = Relational(input.Expression);
            if (!canAdd(s))
                s = Wrap(s, input.Expression.ResultType);
            Bind(input.VariableName, s.Symbol);
            return s;
        }

        private Statement Project(DbProjectExpression project)
        {
            var s = Input(project.Input, x => x.Columns == null && x.GroupBy == null && !x.Distinct && x.Union == null);
            SetColumns(s, project.Projection);
            return s;
        }

        private void SetColumns(Statement s, DbExpression projection)
        {
            s.Columns = new List<KeyValuePair<string, string>>();
            s.ColumnTypes = new List<TypeUsage>();
            s.Shape = Columns(projection, s);
        }

        /// <summary>Adds the columns of a value to the statement and returns their shape.</summary>
        private Symbol Columns(DbExpression value, Statement s)
        {
            var structural = value.ResultType.EdmType as StructuralType;
            if (structural == null)
            {
                var name = NewColumn();
                s.Columns.Add(new KeyValuePair<string, string>(Value(value), name));
                s.ColumnTypes.Add(value.ResultType);
                return new TableSymbol { ScalarColumn = name };
            }
            var row = value as DbNewInstanceExpression;
            if (row == null)
                return Flatten(Resolve(value), structural, s);
            var properties = Properties(structural);
            if (row.Arguments.All(a => !(a.ResultType.EdmType is StructuralType)))
            {
                var table = new TableSymbol { Columns = new Dictionary<string, string>() };
                for (var i = 0; i < properties.Count; i++)
                {
                    var name = NewColumn();
                    s.Columns.Add(new KeyValuePair<string, string>(Value(row.Arguments[i]), name));
                    s.ColumnTypes.Add(row.Arguments[i].ResultType);
                    table.Columns[properties[i].Name] = name;
                }
                return table;
            }
            var nested = new RowSymbol();
            for (var i = 0; i < properties.Count; i++)
                nested.Members[properties[i].Name] = Columns(row.Arguments[i], s);
            return nested;
        }

        /// <summary>Adds every column under a row symbol to the statement, renamed.</summary>
        private Symbol Flatten(Symbol symbol, EdmType type, Statement s)
        {
            var table = symbol as TableSymbol;
            var structural = type as StructuralType;
            if (structural == null)
            {
                var name = NewColumn();
                s.Columns.Add(new KeyValuePair<string, string>(table.Alias + "." + Quote(table.ScalarColumn), name));
                s.ColumnTypes.Add(TypeUsage.CreateDefaultTypeUsage(type));
                return new TableSymbol { ScalarColumn = name };
            }
            var row = symbol as RowSymbol;
            if (row != null)
            {
                var nested = new RowSymbol();
                foreach (var property in Properties(structural))
                    nested.Members[property.Name] = Flatten(row.Members[property.Name], property.TypeUsage.EdmType, s);
                return nested;
            }
            var shape = new TableSymbol { Columns = new Dictionary<string, string>() };
            foreach (var property in Properties(structural))
            {
                var name = NewColumn();
                s.Columns.Add(new KeyValuePair<string, string>(table.Alias + "." + Quote(table.Column(property.Name)), name));
                s.ColumnTypes.Add(property.TypeUsage);
                shape.Columns[property.Name] = name;
            }
            return shape;
        }

        private void EnsureColumns(Statement s, TypeUsage collectionType)
        {
            if (s.Columns != null)
                return;
            s.Columns = new List<KeyValuePair<string, string>>();
            s.ColumnTypes = new List<TypeUsage>();
            s.Shape = Flatten(s.Symbol, Element(collectionType).EdmType, s);
        }

        private Statement Wrap(Statement s, TypeUsage collectionType)
        {
            EnsureColumns(s, collectionType);
            var alias = NewAlias();
            return new Statement { From = "(" + Render(s) + ") " + alias, Symbol = Rebase(s.Shape, alias) };
        }

        private static Symbol Rebase(Symbol shape, string alias)
        {
            var table = shape as TableSymbol;
            if (table != null)
                return new TableSymbol { Alias = alias, Columns = table.Columns, ScalarColumn = table.ScalarColumn };
            var row = new RowSymbol();
            foreach (var member in ((RowSymbol)shape).Members)
                row.Members[member.Key] = Rebase(member.Value, alias);
            return row;
        }

        private string JoinInput(DbExpression input, bool left, out Symbol symbol)
        {
            var s = Relational(input);
            // A join on the left stays in the same FROM; anything else is a derived table.
            var inline = s.IsPlain && s.Where == null && s.OrderBy == null && (left || s.Symbol is TableSymbol);
            if (!inline)
                s = Wrap(s, input.ResultType);
            symbol = s.Symbol;
            return s.From;
        }

        private Statement GroupBy(DbGroupByExpression group)
        {
            var s = Relational(group.Input.Expression);
            if (!s.IsPlain)
                s = Wrap(s, group.Input.Expression.ResultType);
            s.OrderBy = null;
            Bind(group.Input.VariableName, s.Symbol);
            Bind(group.Input.GroupVariableName, s.Symbol);
            var properties = Properties((StructuralType)Element(group.ResultType).EdmType);
            var shape = new TableSymbol { Columns = new Dictionary<string, string>() };
            s.Columns = new List<KeyValuePair<string, string>>();
            s.ColumnTypes = new List<TypeUsage>();
            s.GroupBy = new List<string>();
            for (var i = 0; i < group.Keys.Count; i++)
            {
                var key = Value(group.Keys[i]);
                AddColumn(s, shape, properties[i], key);
                if (group.Keys[i].ExpressionKind != DbExpressionKind.Constant)
                    s.GroupBy.Add(key);
            }
            for (var i = 0; i < group.Aggregates.Count; i++)
            {
                var aggregate = group.Aggregates[i] as DbFunctionAggregate;
                if (aggregate == null)
                    throw new NotSupportedException("Agregado não suportado pelo provedor Firebird.");
                var argument = aggregate.Arguments.Count == 0 ? null : aggregate.Arguments[0];
                AddColumn(s, shape, properties[group.Keys.Count + i], Aggregate(aggregate.Function.Name, argument, aggregate.Distinct));
            }
            if (s.GroupBy.Count == 0)
                s.GroupBy = null;
            s.Shape = shape;
            return s;
        }

        private void AddColumn(Statement s, TableSymbol shape, EdmProperty property, string value)
        {
            var name = NewColumn();
            s.Columns.Add(new KeyValuePair<string, string>(value, name));
            s.ColumnTypes.Add(property.TypeUsage);
            shape.Columns[property.Name] = name;
        }

        private string Aggregate(string function, DbExpression argument, bool distinct)
        {
            var name = function.ToUpperInvariant();
            if (name == "BIGCOUNT")
                name = "COUNT";
            if (name == "COUNT" && !distinct && (argument == null || argument.ExpressionKind == DbExpressionKind.Constant))
                return "COUNT(*)";
            if (name != "COUNT" && name != "SUM" && name != "MIN" && name != "MAX" && name != "AVG")
                throw new NotSupportedException("Agregado não suportado pelo provedor Firebird: " + function);
            return name + "(" + (distinct ? "DISTINCT " : string.Empty) + Value(argument) + ")";
        }

        private List<string> SortKeys(IList<DbSortClause> keys)
        {
            return keys.Select(k => Value(k.Expression) + (k.Ascending ? " ASC" : " DESC")).ToList();
        }

        private string Count(DbExpression count)
        {
            var constant = count as DbConstantExpression;
            return constant != null ? Convert.ToString(constant.Value, CultureInfo.InvariantCulture) : "(" + Value(count) + ")";
        }

        private static string Render(Statement s)
        {
            if (s.Union != null)
                return s.Union;
            var sql = new StringBuilder("SELECT ");
            if (s.First != null)
                sql.Append("FIRST ").Append(s.First).Append(' ');
            if (s.Skip != null)
                sql.Append("SKIP ").Append(s.Skip).Append(' ');
            if (s.Distinct)
                sql.Append("DISTINCT ");
            sql.Append(string.Join(", ", s.Columns.Select(c => c.Key + " AS " + Quote(c.Value))));
            sql.Append(" FROM ").Append(s.From);
            if (s.Where != null)
                sql.Append(" WHERE ").Append(s.Where);
            if (s.GroupBy != null)
                sql.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy));
            if (s.OrderBy != null)
                sql.Append(" ORDER BY ").Append(string.Join(", ", s.OrderBy));
            return sql.ToString();
        }

        /// <summary>A relational value used as a scalar: its only column.</summary>
        private string Subquery(DbExpression relational)
        {
            var s = Relational(relational);
            EnsureColumns(s, relational.ResultType);
            return "(" + Render(s) + ")";
        }

        #endregion

        #region Scalar expressions

        private string Value(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Literal(((DbConstantExpression)e).Value, e.ResultType);
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + StoreType(e.ResultType) + ")";
                case DbExpressionKind.ParameterReference:
                    return "CAST(@" + ((DbParameterReferenceExpression)e).ParameterName + " AS " + StoreType(e.ResultType) + ")";
                case DbExpressionKind.Property:
                {
                    var property = (DbPropertyExpression)e;
                    var symbol = Resolve(property.Instance);
                    var row = symbol as RowSymbol;
                    if (row != null)
                        return Column(row.Members[property.Property.Name]);
                    var table = (TableSymbol)symbol;
                    var column = Quote(table.Column(property.Property.Name));
                    return table.Alias == null ? column : table.Alias + "." + column;
                }
                case DbExpressionKind.VariableReference:
                    return Column(Resolve(e));
                case DbExpressionKind.Plus:
                case DbExpressionKind.Minus:
                case DbExpressionKind.Multiply:
                case DbExpressionKind.Divide:
                {
                    var arguments = ((DbArithmeticExpression)e).Arguments;
                    var op = e.ExpressionKind == DbExpressionKind.Plus ? " + " : e.ExpressionKind == DbExpressionKind.Minus ? " - "
                        : e.ExpressionKind == DbExpressionKind.Multiply ? " * " : " / ";
                    return "(" + Value(arguments[0]) + op + Value(arguments[1]) + ")";
                }
                case DbExpressionKind.Modulo:
                {
                    var arguments = ((DbArithmeticExpression)e).Arguments;
                    return "MOD(" + Value(arguments[0]) + ", " + Value(arguments[1]) + ")";
                }
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Value(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                {
                    var @case = (DbCaseExpression)e;
                    var sql = new StringBuilder("CASE");
                    for (var i = 0; i < @case.When.Count; i++)
                        sql.Append(" WHEN ").Append(Predicate(@case.When[i])).Append(" THEN ").Append(Value(@case.Then[i]));
                    sql.Append(" ELSE ").Append(Value(@case.Else)).Append(" END");
                    return sql.ToString();
                }
                case DbExpressionKind.Cast:
                {
                    var argument = ((DbCastExpression)e).Argument;
                    if (Kind(e.ResultType) == PrimitiveTypeKind.Boolean)
                        return Value(argument);
                    return "CAST(" + Value(argument) + " AS " + StoreType(e.ResultType) + ")";
                }
                case DbExpressionKind.Function:
                {
                    var function = (DbFunctionExpression)e;
                    if (function.ResultType.EdmType is PrimitiveType && Kind(function.ResultType) == PrimitiveTypeKind.Boolean)
                        return "CASE WHEN " + Predicate(e) + " THEN 1 ELSE 0 END";
                    return Function(function);
                }
                case DbExpressionKind.Element:
                    return Subquery(((DbElementExpression)e).Argument);
                case DbExpressionKind.And:
                case DbExpressionKind.Or:
                case DbExpressionKind.Not:
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                case DbExpressionKind.IsNull:
                case DbExpressionKind.Like:
                case DbExpressionKind.IsEmpty:
                case DbExpressionKind.In:
                    // Predicates used as values.
                    var predicate = Predicate(e);
                    return "CASE WHEN " + predicate + " THEN 1 WHEN NOT (" + predicate + ") THEN 0 END";
                default:
                    throw new NotSupportedException("Expressão não suportada pelo provedor Firebird: " + e.ExpressionKind);
            }
        }

        private string Column(Symbol symbol)
        {
            var table = (TableSymbol)symbol;
            return table.Alias + "." + Quote(table.ScalarColumn);
        }

        /// <summary>The row a variable or a property of a nested row stands for.</summary>
        private Symbol Resolve(DbExpression instance)
        {
            var variable = instance as DbVariableReferenceExpression;
            if (variable != null)
                return _scope[variable.VariableName];
            var property = instance as DbPropertyExpression;
            if (property != null)
            {
                var row = Resolve(property.Instance) as RowSymbol;
                if (row != null)
                    return row.Members[property.Property.Name];
            }
            throw new NotSupportedException("Expressão não suportada pelo provedor Firebird: " + instance.ExpressionKind);
        }

        private string Predicate(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.And:
                    return "(" + Predicate(((DbAndExpression)e).Left) + " AND " + Predicate(((DbAndExpression)e).Right) + ")";
                case DbExpressionKind.Or:
                    return "(" + Predicate(((DbOrExpression)e).Left) + " OR " + Predicate(((DbOrExpression)e).Right) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Predicate(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                {
                    var comparison = (DbComparisonExpression)e;
                    string op;
                    switch (e.ExpressionKind)
                    {
                        case DbExpressionKind.Equals: op = " = "; break;
                        case DbExpressionKind.NotEquals: op = " <> "; break;
                        case DbExpressionKind.LessThan: op = " < "; break;
                        case DbExpressionKind.LessThanOrEquals: op = " <= "; break;
                        case DbExpressionKind.GreaterThan: op = " > "; break;
                        default: op = " >= "; break;
                    }
                    return "(" + Value(comparison.Left) + op + Value(comparison.Right) + ")";
                }
                case DbExpressionKind.IsNull:
                    return "(" + Value(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Like:
                {
                    var like = (DbLikeExpression)e;
                    var escape = like.Escape.ExpressionKind == DbExpressionKind.Null ? string.Empty : " ESCAPE " + Value(like.Escape);
                    return "(" + Value(like.Argument) + " LIKE " + Value(like.Pattern) + escape + ")";
                }
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS " + Subquery(((DbIsEmptyExpression)e).Argument) + ")";
                case DbExpressionKind.In:
                {
                    var @in = (DbInExpression)e;
                    return "(" + Value(@in.Item) + " IN (" + string.Join(", ", @in.List.Select(Value)) + "))";
                }
                case DbExpressionKind.Constant:
                    return Convert.ToBoolean(((DbConstantExpression)e).Value) ? "(1 = 1)" : "(1 = 0)";
                case DbExpressionKind.Function:
                {
                    var function = (DbFunctionExpression)e;
                    var arguments = function.Arguments.Select(Value).ToList();
                    if (function.Function.NamespaceName == "Edm")
                    {
                        switch (function.Function.Name)
                        {
                            case "Contains": return "(POSITION(" + arguments[1] + " IN " + arguments[0] + ") > 0)";
                            case "StartsWith": return "(" + arguments[0] + " STARTING WITH " + arguments[1] + ")";
                            case "EndsWith": return "(RIGHT(" + arguments[0] + ", CHAR_LENGTH(" + arguments[1] + ")) = " + arguments[1] + ")";
                        }
                    }
                    return "(" + Function(function) + " = 1)";
                }
                default:
                    return "(" + Value(e) + " = 1)";
            }
        }

        private string Function(DbFunctionExpression e)
        {
            var name = e.Function.Name;
            if (e.Function.NamespaceName != "Edm")
                return name.ToUpperInvariant() + "(" + string.Join(", ", e.Arguments.Select(Value)) + ")";
            if (e.Arguments.Count == 1 && e.Arguments[0].ResultType.EdmType is CollectionType)
            {
                // An aggregate over a collection: a subquery on its only column.
                var s = Relational(e.Arguments[0]);
                var wrapped = Wrap(s, e.Arguments[0].ResultType);
                var column = (TableSymbol)wrapped.Symbol;
                var value = column.ScalarColumn != null ? column.Alias + "." + Quote(column.ScalarColumn) : "*";
                var aggregate = name.ToUpperInvariant() == "COUNT" || name == "BigCount" ? "COUNT(*)" : name.ToUpperInvariant() + "(" + value + ")";
                return "(SELECT " + aggregate + " FROM " + wrapped.From + ")";
            }
            var a = e.Arguments.Select(Value).ToList();
            switch (name)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "IndexOf": return "POSITION(" + a[0] + " IN " + a[1] + ")";
                case "Length": return "CHAR_LENGTH(" + a[0] + ")";
                case "Substring": return "SUBSTRING(" + a[0] + " FROM " + a[1] + " FOR " + a[2] + ")";
                case "Left": return "LEFT(" + a[0] + ", " + a[1] + ")";
                case "Right": return "RIGHT(" + a[0] + ", " + a[1] + ")";
                case "Replace": return "REPLACE(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Reverse": return "REVERSE(" + a[0] + ")";
                case "ToLower": return "LOWER(" + a[0] + ")";
                case "ToUpper": return "UPPER(" + a[0] + ")";
                case "Trim": return "TRIM(" + a[0] + ")";
                case "LTrim": return "TRIM(LEADING FROM " + a[0] + ")";
                case "RTrim": return "TRIM(TRAILING FROM " + a[0] + ")";
                case "Year":
                case "Month":
                case "Day":
                case "Hour":
                case "Minute":
                    return "EXTRACT(" + name.ToUpperInvariant() + " FROM " + a[0] + ")";
                case "Second": return "CAST(FLOOR(EXTRACT(SECOND FROM " + a[0] + ")) AS INTEGER)";
                case "Millisecond": return "CAST(EXTRACT(MILLISECOND FROM " + a[0] + ") AS INTEGER)";
                case "DayOfYear": return "(EXTRACT(YEARDAY FROM " + a[0] + ") + 1)";
                case "CurrentDateTime": return "CURRENT_TIMESTAMP";
                case "TruncateTime": return "CAST(CAST(" + a[0] + " AS DATE) AS TIMESTAMP)";
                case "AddYears": return "DATEADD(YEAR, " + a[1] + ", " + a[0] + ")";
                case "AddMonths": return "DATEADD(MONTH, " + a[1] + ", " + a[0] + ")";
                case "AddDays": return "DATEADD(DAY, " + a[1] + ", " + a[0] + ")";
                case "AddHours": return "DATEADD(HOUR, " + a[1] + ", " + a[0] + ")";
                case "AddMinutes": return "DATEADD(MINUTE, " + a[1] + ", " + a[0] + ")";
                case "AddSeconds": return "DATEADD(SECOND, " + a[1] + ", " + a[0] + ")";
                case "DiffYears": return "DATEDIFF(YEAR, " + a[0] + ", " + a[1] + ")";
                case "DiffMonths": return "DATEDIFF(MONTH, " + a[0] + ", " + a[1] + ")";
                case "DiffDays": return "DATEDIFF(DAY, " + a[0] + ", " + a[1] + ")";
                case "DiffHours": return "DATEDIFF(HOUR, " + a[0] + ", " + a[1] + ")";
                case "DiffMinutes": return "DATEDIFF(MINUTE, " + a[0] + ", " + a[1] + ")";
                case "DiffSeconds": return "DATEDIFF(SECOND, " + a[0] + ", " + a[1] + ")";
                case "Abs": return "ABS(" + a[0] + ")";
                case "Ceiling": return "CEILING(" + a[0] + ")";
                case "Floor": return "FLOOR(" + a[0] + ")";
                case "Round": return "ROUND(" + a[0] + ", " + (a.Count > 1 ? a[1] : "0") + ")";
                case "Truncate": return "TRUNC(" + a[0] + ", " + a[1] + ")";
                case "Power": return "POWER(" + a[0] + ", " + a[1] + ")";
                default:
                    throw new NotSupportedException("Função não suportada pelo provedor Firebird: " + name);
            }
        }

        private string Literal(object value, TypeUsage type)
        {
            if (_dml || value is byte[])
            {
                var name = "p" + Constants.Count;
                Constants.Add(new Constant { Name = name, Type = type, Value = value });
                return _dml ? "@" + name : "CAST(@" + name + " AS " + StoreType(type) + ")";
            }
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is DateTime)
                return "CAST('" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffff", CultureInfo.InvariantCulture) + "' AS TIMESTAMP)";
            if (value is TimeSpan)
                return "CAST('" + ((TimeSpan)value).ToString(@"hh\:mm\:ss\.ffff", CultureInfo.InvariantCulture) + "' AS TIME)";
            if (value is decimal || value is double || value is float)
                return "CAST(" + Convert.ToString(value, CultureInfo.InvariantCulture) + " AS " + StoreType(type) + ")";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Types and names

        private static PrimitiveTypeKind Kind(TypeUsage type)
        {
            return ((PrimitiveType)type.EdmType).PrimitiveTypeKind;
        }

        private static string StoreType(TypeUsage type)
        {
            Facet facet;
            switch (Kind(type))
            {
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "SMALLINT";
                case PrimitiveTypeKind.Int32: return "INTEGER";
                case PrimitiveTypeKind.Int64: return "BIGINT";
                case PrimitiveTypeKind.Single: return "FLOAT";
                case PrimitiveTypeKind.Double: return "DOUBLE PRECISION";
                case PrimitiveTypeKind.DateTime: return "TIMESTAMP";
                case PrimitiveTypeKind.Time: return "TIME";
                case PrimitiveTypeKind.Binary: return "BLOB SUB_TYPE 0";
                case PrimitiveTypeKind.Decimal:
                    byte precision = 18, scale = 4;
                    if (type.Facets.TryGetValue("Precision", false, out facet) && facet.Value is byte)
                        precision = (byte)facet.Value;
                    if (type.Facets.TryGetValue("Scale", false, out facet) && facet.Value is byte)
                        scale = (byte)facet.Value;
                    return "DECIMAL(" + Math.Min(precision, (byte)18) + ", " + Math.Min(scale, Math.Min(precision, (byte)18)) + ")";
                case PrimitiveTypeKind.String:
                    var length = 8191;
                    if (type.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                        length = Math.Min((int)facet.Value, length);
                    return "VARCHAR(" + length + ")";
                default:
                    throw new NotSupportedException("Tipo não suportado pelo provedor Firebird: " + Kind(type));
            }
        }

        internal static DbType GetDbType(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive == null)
                return DbType.Object;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Time: return DbType.Time;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                default: return DbType.String;
            }
        }

        /// <summary>Booleans go to the database as SMALLINT 0/1.</summary>
        internal static object ToStoreValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is bool)
                return (short)((bool)value ? 1 : 0);
            return value;
        }

        private static TypeUsage Element(TypeUsage collectionType)
        {
            return ((CollectionType)collectionType.EdmType).TypeUsage;
        }

        private static List<EdmProperty> Properties(StructuralType type)
        {
            return type.Members.OfType<EdmProperty>().ToList();
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private string NewAlias()
        {
            return "A" + (++_aliases);
        }

        private string NewColumn()
        {
            return "C" + (++_columns);
        }

        private void Bind(string variable, Symbol symbol)
        {
            _scope[variable] = symbol;
        }

        #endregion
    }
}
