/*
 * Carries one pupil's code, name, indication description, numeric status and optional start date
 * between queries and callers.
 */
using System;

namespace Caldazo.Academy.Lib.Entities.EntityModels
{
    public class PupilModel
    {
        public long? Code { get; set; }
        public string Name { get; set; }
        public string IndicationDescription { get; set; }
        public int Status { get; set; }
        public DateTime? InitialDate { get; set; }
    }
}
