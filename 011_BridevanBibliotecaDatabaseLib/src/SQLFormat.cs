using Bridevan.Biblioteca.DatabaseLib.Factories;
using System.Text;

public class SQLFormat
{
    public enum EnumSQLLogic
    {
        AND,
        OR
    }
    public enum EnumDatePartType
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second
    }
    /// <summary>
    /// Fourth SuperLike argument of some callers: the search words always go quoted into LIKE
    /// patterns open at both ends, so these name that default.
    /// </summary>
    public enum EnumSQLValue
    {
        NotQuote
    }
    public enum EnumSQLSuperLike
    {
        Both
    }
    /// <summary>
    /// Passa pra maiusculo e anula acentos
    /// </summary>
    /// <param name="strValue"></param>
    /// <returns></returns>
    public static string ToAccentInsensitive(string strValue)
    {
        // Each vowel and C becomes a bracketed set of its accented and case variants, and every
        // other character is copied as is. Example: "sé" gives "S[EÉÊËeéêë]". The brackets read as
        // one-character sets in a SQL Server LIKE pattern. A null argument throws on ToUpper.
        string strRetorno = "";

        // Upper-casing first lets lower-case input reach the upper-case cases below. Each set
        // lists both cases, so the match stays case-insensitive.
        strValue = strValue.ToUpper();
        string strChar;

        for (int i = 0; i < strValue.Length; i++)
        {
            strChar = strValue.Substring(i, 1);

            switch (strChar)
            {
                case "A":
                case "À":
                case "Á":
                case "Â":
                case "Ã":
                case "Ä":
                    strRetorno += "[AÀÁÃÄÂaàáãäâ]";
                    break;
                case "E":
                case "É":
                case "Ê":
                case "Ë":
                    strRetorno += "[EÉÊËeéêë]";
                    break;
                case "I":
                case "Í":
                case "Î":
                case "Ï":
                    strRetorno += "[IÍÎÏiíîï]";
                    break;
                case "O":
                case "Ó":
                case "Ô":
                case "Õ":
                case "Ö":
                    strRetorno += "[OÓÔÖÕoóôöõ]";
                    break;
                case "U":
                case "Ú":
                case "Û":
                case "Ü":
                    strRetorno += "[UÚÛÜuúûü]";
                    break;
                case "C":
                case "Ç":
                    strRetorno += "[CÇcç]";
                    break;
                default:
                    strRetorno += strChar;
                    break;
            }
        }
        return strRetorno;
    }

    /// <summary>
    /// Fica parecido com o like do sqlserver
    /// </summary>
    /// <param name="strFieldsList">lista de campo(separar por virgula) para procurar, quando for encontrado algum resultado ela retorna uma linha</param>
    /// <param name="strFindExpression">expressao a procurar, palavra ou frase</param>
    /// <param name="udtLogicBetweenFields">Operador logico entre os Campos(OR, AND...)</param>
    /// <param name="udtLogicBetweenExpressionParts">Operador logico entre as palavras(OR, AND...)</param>
    /// <returns></returns>
    public static string SuperLike(string[] strFieldsList, string strFindExpression, EnumSQLLogic udtLogicBetweenFields, EnumSQLLogic udtLogicBetweenExpressionParts)
    {
        // Null is treated as empty so the per-field overload can split it.
        if (strFindExpression == null)
        {
            strFindExpression = "";
        }

        StringBuilder strExpression = new StringBuilder();
        foreach (string strField in strFieldsList)
        {
            if (strExpression.Length != 0)
                strExpression.Append(LogicText(udtLogicBetweenFields));

            strExpression.Append(" (").Append(SuperLike(strField, strFindExpression, udtLogicBetweenExpressionParts)).Append(") ");
        }

        // An empty field list yields an empty string rather than "()".
        if (strExpression.Length > 0)
            return "(" + strExpression.ToString() + ")";
        else
            return strExpression.ToString();
    }

    /// <summary>
    /// Fica parecido com o like do sqlserver
    /// </summary>
    /// <param name="strField">campo para procurar, quando for encontrado algum resultado ela retorna uma linha</param>
    /// <param name="strFindExpression">expressao a procurar, palavra ou frase</param>
    /// <returns></returns>
    public static string SuperLike(string strField, string strFindExpression, EnumSQLLogic udtLogicBetweenExpressionParts)
    {
        InstallFactory();
        var connection = FactoryManager.Instance.DefaultFactory;

        // An empty separator array splits on white space. Empty terms from adjacent spaces are
        // dropped, and an empty expression still gives one empty term, emitted as its own LIKE. Example:
        // "red car" with AND gives "((like red) AND (like car))".
        string[] objTexts = strFindExpression.Split(new char[] { }, System.StringSplitOptions.RemoveEmptyEntries);
        if (objTexts.Length == 0)
            objTexts = new string[] { "" };

        StringBuilder strExpression = new StringBuilder();

        strExpression.Append("(");
        for (int i = 0; i < objTexts.Length; i++)
        {
            strExpression.Append("(");
            // Both ends are open, so each word may appear anywhere in the field.
            strExpression.Append(connection.Like(strField, objTexts[i], true, true));
            strExpression.Append(")");

            if (i + 1 < objTexts.Length)
                strExpression.Append(" ").Append(LogicText(udtLogicBetweenExpressionParts)).Append(" ");
        }
        strExpression.Append(")");

        return strExpression.ToString();
    }

    /// <summary>
    /// Fica parecido com o like do sqlserver
    /// </summary>
    /// <param name="strField">campo para procurar, quando for encontrado algum resultado ela retorna uma linha</param>
    /// <param name="strFindExpression">expressao a procurar, palavra ou frase</param>
    /// <param name="blnStartFree">boolean que, se for true, insere % no inicio da expressao a procurar</param>
    /// <param name="blnEndFree">boolean que, se for true, insere % no fim da expressao a procurar</param>
    /// <returns></returns>
    public static string Like(string strField, string strFindExpression, bool blnStartFree, bool blnEndFree)
    {
        InstallFactory();
        var connection = FactoryManager.Instance.DefaultFactory;
        return connection.Like(strField, strFindExpression, blnStartFree, blnEndFree);
    }

    public static string SuperLike(string strField, string strFindExpression)
    {
        return SuperLike(strField, strFindExpression, EnumSQLLogic.AND);
    }

    public static string SuperLike(string[] strFieldsList, string strFindExpression)
    {
        return SuperLike(strFieldsList, strFindExpression, EnumSQLLogic.OR);
    }

    public static string SuperLike(string[] strFieldsList, string strFindExpression, EnumSQLLogic udtLogicBetweenFields)
    {
        return SuperLike(strFieldsList, strFindExpression, udtLogicBetweenFields, EnumSQLLogic.AND);
    }

    public static string SuperLike(string[] strFieldsList, string strFindExpression, EnumSQLLogic udtLogicBetweenFields, EnumSQLValue udtValue)
    {
        return SuperLike(strFieldsList, strFindExpression, udtLogicBetweenFields);
    }

    public static string SuperLike(string[] strFieldsList, string strFindExpression, EnumSQLLogic udtLogicBetweenFields, EnumSQLSuperLike udtSuperLike)
    {
        return SuperLike(strFieldsList, strFindExpression, udtLogicBetweenFields);
    }

    /// <summary>
    /// Accent-insensitive match of the whole field value.
    /// </summary>
    public static string Like(string strField, string strFindExpression)
    {
        return Like(strField, strFindExpression, false, false);
    }

    public static string Like(string strField, string strFindExpression, bool blnStartFree)
    {
        return Like(strField, strFindExpression, blnStartFree, false);
    }

    private static string LogicText(EnumSQLLogic udtLogic)
    {
        return udtLogic == EnumSQLLogic.OR ? "OR" : "AND";
    }

    protected static void InstallFactory()
    {
        // The factory is installed only inside an HTTP request, and only while none is set.
        // Outside ASP.NET the host must have installed it, otherwise DefaultFactory stays null and
        // the calls below fail.
        if (
                System.Web.HttpContext.Current != null
                &&
                FactoryManager.Instance.DefaultFactory == null
           )
        {
            string constring = System.Configuration.ConfigurationManager.AppSettings["AppStrConnection"];
            FactoryManager.Instance.InstallFactory(constring);
        }
    }

    /// <summary>
    /// The spaces around the fragment let it be concatenated straight onto a query; Limit and
    /// DatePart do the same.
    /// </summary>
    public static string OffSet(long lngFirstRegister)
    {
        InstallFactory();
        var connection = FactoryManager.Instance.DefaultFactory;

        return " " + connection.OffSet(lngFirstRegister) + " ";
    }

    public static string Limit(long lngLimit)
    {
        InstallFactory();
        var connection = FactoryManager.Instance.DefaultFactory;

        return " " + connection.Limit(lngLimit) + " ";
    }

    public static string DatePart(EnumDatePartType enumDatePartType, string strValue)
    {
        InstallFactory();
        var connection = FactoryManager.Instance.DefaultFactory;

        return " " + connection.DatePart(enumDatePartType, strValue) + " ";
    }
}
