/*
 * Maps GROUP_MUSCLE rows to an Int64 key and a name through data-annotation table and column
 * attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("GROUP_MUSCLE")]
    public class GroupMuscle
    {
        [ColumnAttribute("ID")]
        [KeyAttribute]
        public Int64 Id {get;set;}

        [ColumnAttribute("NAME")]
        public String Name {get;set;}

    }
}
