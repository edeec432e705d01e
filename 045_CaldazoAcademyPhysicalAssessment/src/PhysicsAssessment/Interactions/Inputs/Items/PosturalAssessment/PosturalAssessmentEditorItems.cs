/*
 * Declares twelve deviation items, each bound to one body-region part of a
 * PosturalAssessmentsModel and all following the same pattern over EnumItemPosturalBase. Each
 * constructor reads only its own part's ModelState, so one shared model can back several items
 * that are empty or filled independently of each other. When filled, an item's text is that part's
 * Description, passed through unchanged. The title and empty-prompt properties are fixed
 * Portuguese strings. Every class carries identical ItemCategory arguments.
 */
using Caldazo.Academy.Lib.Models;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessment
{
    /// <summary>
    /// Reads model.KneePl, a different part from the KneePd read by KneePdItem, even though both
    /// titles name the knees.
    /// </summary>
    [ItemCategory("Desvios", 8)]
    public class KneePlItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KneePlItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Throws NullReferenceException if model or model.KneePl is null, and every state
            // other than New counts as filled.
            base.IsEmpty = (model.KneePl.ModelState == ModelStates.New);
        }
        /// <summary>
        /// Parameterless form: it chains to the model constructor with a new model, so emptiness
        /// follows whatever ModelState a newly created KneePl carries.
        /// </summary>
        public KneePlItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // The Description is returned as is, so a null or blank description reaches the base
            // class unchanged.
            return model.KneePl.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Joelhos (Posição Lateral)"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Joelhos (Posição Lateral)"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class TrunkItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public TrunkItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Only Trunk's state is consulted here, so other parts of the same model leaving New
            // does not make this item filled.
            base.IsEmpty = (model.Trunk.ModelState == ModelStates.New);
        }
        public TrunkItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.Trunk.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Tronco"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Tronco"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class LordosisItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public LordosisItem(PosturalAssessmentsModel model)
            : base(model)
        {
            base.IsEmpty = (model.Lordosis.ModelState == ModelStates.New);
        }
        public LordosisItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Example: once Lordosis leaves the New state, its Description becomes the filled text
            // shown alongside the title "Desvio da Lordose".
            return model.Lordosis.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Lordose"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Lordose"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class KyphosisItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KyphosisItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Like every item here, this depends on model.Kyphosis being non-null at construction,
            // because its ModelState is read immediately.
            base.IsEmpty = (model.Kyphosis.ModelState == ModelStates.New);
        }
        public KyphosisItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.Kyphosis.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Cifose"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Cifose"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class ShoulderScapulaPlItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public ShoulderScapulaPlItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Bound to ShoulderScapulaPl, which is separate from the ShoulderScapula part that
            // ShoulderScapulaItem reads; the two items can differ in emptiness.
            base.IsEmpty = (model.ShoulderScapulaPl.ModelState == ModelStates.New);
        }
        public ShoulderScapulaPlItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.ShoulderScapulaPl.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Ombros/Escápulas (Posição Lateral)"; }
        }

        protected override string EmptyText
        {
            // The empty prompt is the filled title prefixed with "Cadastrar" (register). The same
            // pairing holds for every item in this file.
            get { return "Cadastrar Desvio dos Ombros/Escápulas (Posição Lateral)"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class PectoralItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public PectoralItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Pectoral's state alone decides emptiness; its Description is only read later, when
            // the filled text is built.
            base.IsEmpty = (model.Pectoral.ModelState == ModelStates.New);
        }
        public PectoralItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.Pectoral.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio Peitoral"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio Peitoral"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class NeckItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public NeckItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Reads model.Neck, which is distinct from the HeadNeck part used by HeadNeckItem.
            base.IsEmpty = (model.Neck.ModelState == ModelStates.New);
        }
        public NeckItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.Neck.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Pescoço"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Pescoço"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class HeelsPdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HeelsPdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Checks only HeelsPd; a model whose HeelsPd is New leaves this item empty even if
            // other parts are filled.
            base.IsEmpty = (model.HeelsPd.ModelState == ModelStates.New);
        }
        public HeelsPdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.HeelsPd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Calcanhares"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Calcanhares"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class KneePdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KneePdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            base.IsEmpty = (model.KneePd.ModelState == ModelStates.New);
        }
        public KneePdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns KneePd's Description, not KneePl's, so the two knee items show separate
            // texts.
            return model.KneePd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Joelhos"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Joelhos"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class HipPdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HipPdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // HipPd is the part checked here; AbdomenHipItem reads a different part, AbdomenHip,
            // for its own state.
            base.IsEmpty = (model.HipPd.ModelState == ModelStates.New);
        }
        public HipPdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.HipPd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Quadril"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Quadril"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class ShoulderScapulaItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public ShoulderScapulaItem(PosturalAssessmentsModel model)
            : base(model)
        {
            base.IsEmpty = (model.ShoulderScapula.ModelState == ModelStates.New);
        }
        public ShoulderScapulaItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Same pass-through as the other items; no trimming or fallback text is applied to the
            // Description.
            return model.ShoulderScapula.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Ombros/Escápulas"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Ombros/Escápulas"; }
        }
    }

    [ItemCategory("Desvios", 8)]
    public class HeadNeckItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HeadNeckItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // HeadNeck must be non-null; its ModelState being New is the only case treated as
            // empty.
            base.IsEmpty = (model.HeadNeck.ModelState == ModelStates.New);
        }
        public HeadNeckItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.HeadNeck.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Cabeça/Pescoço"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Cabeça/Pescoço"; }
        }
    }
}
