/*
 * Maps EXPENSE rows to an Int64 key, a required DEAL_ID and an optional CHART_OF_ACCOUNTS_ID, all
 * held as plain numbers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("EXPENSE")]
    public class Expense
    {
        [ColumnAttribute("ID")]
        [KeyAttribute]
        public Int64 Id {get;set;}

        [ColumnAttribute("DEAL_ID")]
        public Int64 DealId {get;set;}

        [ColumnAttribute("CHART_OF_ACCOUNTS_ID")]
        public Int64? ChartOfAccountsId {get;set;}

    }
}
