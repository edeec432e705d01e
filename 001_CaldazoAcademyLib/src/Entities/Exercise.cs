/*
 * Maps EXERCISE rows via data annotations to an Int64 key, a plain Int64 GROUP_MUSCLE_ID with no
 * navigation property, a name and a nullable status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("EXERCISE")]
    public class Exercise
    {
        [KeyAttribute]
        [ColumnAttribute("ID")]
        public Int64 Id {get;set;}

        [ColumnAttribute("GROUP_MUSCLE_ID")]
        public Int64 GroupMuscleId {get;set;}

        [ColumnAttribute("NAME")]
        public String Name {get;set;}

        [ColumnAttribute("STATUS")]
        public Int16? Status {get;set;}

    }
}
