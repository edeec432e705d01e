/*
 * Rebuilds a physical assessment model. It loads the PhysicalAssessment record by id and
 * deserializes its PhysicalAssessmentData bytes as XML into a PhysicalAssessmentModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using System.Xml.Serialization;
using System.IO;

namespace Caldazo.Academy.Lib.Util
{
    public class PhysicalAssessmentUtil
    {
        public static PhysicalAssessmentModel MountModel(long PhysicalAssessmentId)
        {
            PhysicalAssessmentModel model = null;
            
            DataObjects.PhysicalAssessment pt = new DataObjects.PhysicalAssessment(PhysicalAssessmentId);

            // The stored bytes must hold XML matching PhysicalAssessmentModel, or Deserialize
            // throws InvalidOperationException.
            using (MemoryStream stream = new MemoryStream(pt.PhysicalAssessmentData))
            {
                XmlSerializer formatter = new XmlSerializer(typeof(PhysicalAssessmentModel));
                model = formatter.Deserialize(stream) as PhysicalAssessmentModel;
            }

            return model;
        }
    }
}
