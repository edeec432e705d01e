/*
 * Gathers the postural findings of the anatomy drawing: hip, direction, shoulder and scoliosis,
 * front, rear and side view findings, and the postural observations.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing
{
  [Serializable]
  public class HumanAnatomyDrawingModel : ModelBase
  {
    /// <summary>
    /// No constructor exists, so every property here starts null and callers must create what they
    /// fill.
    /// </summary>
    public AsymmetryHipModel AsymmetryHip { get; set; }
    public DirectionEmicorpoModel DirectionEmicorpo { get; set; }
    /// <summary>
    /// The three views are arrays, so each view can record several findings at once.
    /// </summary>
    public PreviousViewModel[] PreviousView { get; set; }
    public RearViewModel[] RearView { get; set; }
    public ShoulderAsymmetricalModel ShoulderAsymmetrical { get; set; }
    public SideViewModel[] SideView { get; set; }
    public TypesOfScoliosisModel TypesOfScoliosis { get; set; }
    public PosturalObservationsModel PosturalObservations { get; set; }
  }
}
