/*
 * Defines the fixed choice lists of a physical assessment: questionnaire answers, risk factor
 * scales, aerobic test protocols, body fat equations, training frequency, health conditions and
 * postural findings. Each member carries a System.ComponentModel DescriptionAttribute with its
 * Portuguese display label, while the member name is English; reading that label requires
 * reflection on the enum field. Many members set explicit, non-consecutive numbers. Several scales
 * carry their score in the member name or label rather than in the value. Code that casts to or
 * from int, or stores the int, gets a different member if a number changes, so existing numbers
 * should stay as they are.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    /// <summary>
    /// No explicit values, so Adults is 0 and YouthAndAdolescents is 1. default(Classification) is
    /// therefore Adults, and a member inserted before the end would renumber the ones after it.
    /// </summary>
    public enum Classification
    {
        /// <summary>
        /// Adultos
        /// </summary>
        [Description("Adultos")]
        Adults,

        /// <summary>
        /// Jovens e Adolescentes
        /// </summary>
        [Description("Jovens e Adolescentes")]
        YouthAndAdolescents
    }
    /// <summary>
    /// Mixes sex with age band, stature and baldness into one choice. Numbering starts at 1 and
    /// skips 4. An unset field therefore reads as 0, which matches no member and carries no
    /// Description label.
    /// </summary>
    public enum Gender
    {
        [Description("Feminino com menos de 40")]
        WomenUnder40 = 1,
        [Description("Feminino com 40-50")]
        Women4050 = 2,
        [Description("Feminino com mais de 50")]
        WomenMore50 = 3,
        [Description("Masculino")]
        Male = 5,
        [Description("Masculino baixa estatura")]
        MaleLowStature = 6,
        [Description("Masculino calvo e baixa estatura")]
        MaleBaldingAndLowStature = 7
    }
    /// <summary>
    /// White is 0 and so is also default(Race); an unset field reads as White rather than as
    /// unknown.
    /// </summary>
    public enum Race
    {
        [Description("Branco")]
        White = 0,
        [Description("Asiático")]
        Asian = 1,
        [Description("Negro")]
        Black = 2
    }
    /// <summary>
    /// Picks the family of aerobic test. Each member has the same name as an enum below
    /// (TreadmillTest, FieldTest, CycleErgometerTest, TestBankStep, TestWithoutExercise) that lists
    /// the protocols of that family.
    /// </summary>
    public enum TestEffortsModels
    {
        [Description("Teste em Esteira")]
        TreadmillTest = 0,
        [Description("Teste de Campo")]
        FieldTest = 1,
        [Description("Teste em Cicloergômetro")]
        CycleErgometerTest = 2,
        [Description("Teste de Banco/step")]
        TestBankStep = 3,
        [Description("Teste Sem Exercício")]
        TestWithoutExercise = 4
    }
    /// <summary>
    /// Here the value equals the points in the label: ZeroPoint casts to 0 and OnePoint casts to 1.
    /// </summary>
    public enum FirstQuestion
    {
        [Description("0 pontos: Evita caminhadas ou esforços (por ex. sempre usa elevador, dirige sempre que pode ao invés de caminhar)")]
        ZeroPoint = 0,
        [Description("1 ponto: Caminha por prazer, rotineiramente usa escadas, ocasionalmente se exercita a ponto de causar aceleração na respiração")]
        OnePoint = 1
    }
    /// <summary>
    /// For this question the labels give 0, 2 and 3 points, but the numeric values are 0, 1 and 3.
    /// Read the label to learn the points.
    /// </summary>
    public enum SecondQuestion
    {
        [Description("0 pontos: Nenhum")]
        ZeroPoint = 0,
        [Description("2 pontos: 10-60 minutos por semana")]
        TwoPoints = 1,
        [Description("3 pontos: Mais de 1 hora por semana")]
        ThreePoints = 3
    }
    /// <summary>
    /// The value equals the points, so casting FivePoints yields 5. Values 1 to 3 are unused
    /// because the lowest non-zero answer scores 4.
    /// </summary>
    public enum ThirdQuestion
    {
        [Description("0 pontos: Nenhum")]
        ZeroPoint = 0,
        [Description("4 pontos: Corre menos de 1 milha (1,6 km) por semana ou despende menos de 30 minutos por semana em atividades comparáveis")]
        FourPoints = 4,
        [Description("5 pontos: Corre 1-5 milhas (1,6 - 8 8 km) por semana ou despende 30-60 minutos por semana em atividades comparáveis")]
        FivePoints = 5,
        [Description("6 pontos: Corre 5-10 milhas (5 - 16 km) por semana ou despende 1-3 horas por semana em atividades comparáveis")]
        SixPoints = 6,
        [Description("7 pontos: Corre mais de 10 milhas (> 16 km) por semana ou despende 3 horas por semana em atividades comparáveis")]
        SevenPoints = 7
    }
    /// <summary>
    /// Values 1 to 6 equal the points in the labels. 0 is labelled as not informed, so an unset
    /// field falls back to it rather than to a real level.
    /// </summary>
    public enum LevelOfPractice
    {
        [Description("Não informado")]
        ZeroPoint = 0,
        [Description("1 ponto: Estilo de vida sedentário")]
        OnePoint = 1,
        [Description("2 pontos: Profissão sedentária com atividade recreacional moderada")]
        TwoPoints = 2,
        [Description("3 pontos: Atividade profissional e recreativa moderada")]
        ThreePoints = 3,
        [Description("4 pontos: Atividade profissional intensa com atividade recreacional moderada")]
        FourPoints = 4,
        [Description("5 pontos: Prática regular de exercício aeróbicos (caminhada 3x semana, corrida, natação, ciclismo, ginástica aeróbica, etc)")]
        FivePoints = 5,
        [Description("6 pontos: Alto grau de treinamente (pedala, corre > 12,4 km/h ou pratica natação)")]
        SixPoints = 6
    }
    /// <summary>
    /// Values run 0, 1, 2, 3, 5, 7, with 4 and 6 unused. Casting Sixth gives 7, which is past the
    /// last index (5) of a six-entry list, and stepping through the members by adding 1 hits
    /// undefined values.
    /// </summary>
    public enum Weight
    {
        [Description("+ de 2,3kg abaixo do peso padrão")]
        First = 0,
        [Description("-2,3kg a +2,3kg do peso padrão")]
        Second = 1,
        [Description("Excesso de peso padrão de 2,7kg-9kg")]
        Third = 2,
        [Description("Excesso de peso padrão de 9,1kg-15,8kg")]
        Fourth = 3,
        [Description("Excesso de peso padrão de 16,2kg-22,6kg")]
        Fifth = 5,
        [Description("Excesso de peso padrão de 23kg-29,5kg")]
        Sixth = 7
    }
    /// <summary>
    /// Each value equals the points in its member name, from 1 for a non-smoker up to 8 for more
    /// than two packs a day, and 0 means not informed. This scale differs from Smoke below, where a
    /// non-smoker is 0.
    /// </summary>
    public enum SmokeWhaley
    {
        [Description("Não Informado")]
        ZeroPoint = 0,
        [Description("Não Fumante")]
        OnePoint = 1,
        [Description("Ex-fumante > 1 ano")]
        TwoPoints = 2,
        [Description("Fumante de charuto")]
        ThreePoints = 3,
        [Description("Fumante de cigarro < 0,5 maço/dia")]
        FourPoints = 4,
        [Description("0,5 - 0,9 maço/dia (10 - 18 cigarros)")]
        FivePoints = 5,
        [Description("1 - 1,4 maços/dia (20-28 cigarros)")]
        SixPoints = 6,
        [Description("1,5 - 2 maços/dia (30-40 cigarros)")]
        SevenPoints = 7,
        [Description("> 2 maços/dia")]
        EightPoints = 8
    }
    /// <summary>
    /// Starts at 1 and skips 5 and 7. default(FamilyHistory) is 0, which has no member, so an unset
    /// field differs from the explicit no-known-history answer, Nothing = 1.
    /// </summary>
    public enum FamilyHistory
    {
        [Description("Nenhuma história reconhecida")]
        Nothing = 1,
        [Description("1 parente com + de 60 anos com doença cardiovascular")]
        OneParentMoreSixty = 2,
        [Description("2 parentes com + de 60 anos com doença cardiovascular")]
        TwoParentMoreSixty = 3,
        [Description("1 parente com - de 60 anos com doença cardiovascular")]
        OneParentMinusSixty = 4,
        [Description("2 parentes com - de 60 anos com doença cardiovascular")]
        TwoParentMinusSixty = 6,
        [Description("3 parentes com - de 60 anos com doença cardiovascular")]
        ThreeParentMinusSixty = 8
    }
    /// <summary>
    /// Values 1 to 5 and then 7, with 6 unused. As in FamilyHistory there is no 0 member, so an
    /// unset field reads as an undefined value.
    /// </summary>
    public enum Cholesterol
    {
        [Description("Colesterol abaixo de 180mg/dl - Ausência de gorduras animais ou sólidas")]
        CholesterolBelow180 = 1,
        [Description("Colesterol de 181-205 mg/dl - 10% de gordura animal ou sólida na dieta")]
        Cholesterol181205 = 2,
        [Description("Colesterol de 206-230 mg/dl - 20% de gordura animal ou sólida na dieta")]
        Cholesterol206230 = 3,
        [Description("Colesterol de 231-255 mg/dl - 30% de gordura animal ou sólida na dieta")]
        Cholesterol231255 = 4,
        [Description("Colesterol de 256-280 mg/dl - 40% de gordura animal ou sólida na dieta")]
        Cholesterol256280 = 5,
        [Description("Colesterol de 281-330 mg/dl - 50% de gordura animal ou sólida na dieta")]
        Cholesterol281330 = 7
    }
    /// <summary>
    /// Protocols of the treadmill family. The labels mark the first four as maximal and the last
    /// two as single-load submaximal tests of fixed duration (6 and 4 minutes).
    /// </summary>
    public enum TreadmillTest
    {
        [Description("Bruce (máximo)")]
        Bruce = 0,
        [Description("Balke (máximo)")]
        Balke = 1,
        [Description("Naughton (máximo)")]
        Naughton = 2,
        [Description("Ellestad (máximo)")]
        Ellestad = 3,
        [Description("Carga única (sub-máximo) - Corrida ou Caminhada - 6 minutos")]
        RunOrWalk = 4,
        [Description("Carga única (sub-máximo) - Caminhada rápida - 4 minutos")]
        BriskWalking = 5
    }
    /// <summary>
    /// Field protocols are either fixed-distance or fixed-time according to their labels. Cooper
    /// and Balke are timed, and the walks and runs are set by distance.
    /// </summary>
    public enum FieldTest
    {
        [Description("Caminhada de 3 km - Indivíduos sedentários")]
        Walks3Km = 0,
        [Description("Caminhada de 1,6 km (1 milha) (Rockport)")]
        Rockport = 1,
        [Description("Corrida de 2,4 km (1,5 milha)")]
        Racing24Km = 2,
        [Description("Andar e Correr 12 minutos (Cooper)")]
        Cooper = 3,
        [Description("Corrida de 15 minutos (Balke)")]
        Balke = 4,
        [Description("Corrida de 1000 m (crianças condicionadas)")]
        ChildrenConditional = 5,
        [Description("Leger e Lambert (vai-e-vem) 20 metros")]
        LegerAndLambert = 6
    }
    /// <summary>
    /// Each maximal protocol's label names the fitness level it suits. AstrandRyhming, Fox and Ymca
    /// are labelled submaximal.
    /// </summary>
    public enum CycleErgometerTest
    {
        [Description("Malek et al. (2004) (máximo) - indivíduos ativos")]
        Malek = 0,
        [Description("Astrand (máximo) - indivíduos de baixo a moderado condicionamento físico")]
        Astrand = 1,
        [Description("Balke (máximo) - indivíduos de moderado a alto condicionamento físico")]
        Balke = 2,
        [Description("Mellerowicz (máximo) - indivíduos de alto condicionamento físico")]
        Mellerowicz = 3,
        [Description("Jones (máximo) - indivíduos de baixo condicionamento físico")]
        Jones = 4,
        [Description("Astrand-Ryhming (sub-máximo) - 6 minutos")]
        AstrandRyhming = 5,
        [Description("Fox (homens - sub-máximo) - 5 minutos")]
        Fox = 6,
        [Description("YMCA (sub-máximo) - escalonado")]
        Ymca = 7
    }
    /// <summary>
    /// Only two members, and SedentaryIndividuals is the default value 0.
    /// </summary>
    public enum ClassificationIndividuals
    {
        [Description("Indivíduos Sedentários")]
        SedentaryIndividuals = 0,
        [Description("Indivíduos Ativos")]
        ActiveIndividuals = 1
    }
    public enum TestBankStep
    {
        [Description("Nagle/Balke (máximo)")]
        NagleBalke = 0,
        [Description("McArdle - Queens College (sub-máximo) - Adultos Jovens")]
        McArdle = 1
    }
    /// <summary>
    /// Each label lists the inputs of its estimate. The Af range differs: 0-7 for Jackson and
    /// Mathews, 1-6 for Whaley.
    /// </summary>
    public enum TestWithoutExercise
    {
        [Description("Jackson et al. (1990) - IMC ou % de Gordura; Af 0-7; idade e gênero")]
        Jackson = 0,
        [Description("Whaley et al. (1995) - % de Gordura; Af 1-6; idade e gênero")]
        Whaley = 1,
        [Description("Mathews et al. (1999) - Peso; Estatura; Af 0-7; idade e gênero")]
        Mathews = 2
    }
    /// <summary>
    /// Age and race limits appear only in the labels; the enum stores neither, so the choice itself
    /// does not restrict which person it applies to.
    /// </summary>
    public enum PercentOfFatPerAgeRaceAdults
    {
        [Description("% Gord (Siri, 1961) 20-80 anos")]
        Siri = 0,
        [Description("% Gord (Brozek et al 1963)")]
        Brozek = 1,
        [Description("Negro (18-32 anos)")]
        Black = 2,
        [Description("Asiático (18-48 anos)")]
        Asian1848 = 3,
        [Description("Asiático (61-78 anos)")]
        Asian6178 = 4,
        [Description("Weltman (1987) - Obesos 24-68 anos - Cabd*Peso")]
        Weltman = 5
    }
    /// <summary>
    /// The Slaughter members split on the sum of the two skinfolds named in the labels. Up to 35 mm
    /// uses SlaughterTo35, and 36 mm or more uses SlaughterMore36 or SlaughterBlackMore36, so a 40
    /// mm sum falls under one of the latter two.
    /// </summary>
    public enum PercentOfFatPerAgeRaceYouth
    {
        [Description("Branco (7-12 anos)")]
        White712 = 0,
        [Description("Branco (13-16 anos)")]
        White1316 = 1,
        [Description("Branco (17-19 anos)")]
        White1719 = 2,
        [Description("Slaughter (1988): Brancos, 6-17 anos - (Dctric + Dcse) até 35 mm")]
        SlaughterTo35 = 3,
        [Description("Slaughter (1988): Brancos, 6-17 anos - (Dctric + Dcse) >= 36 mm")]
        SlaughterMore36 = 4,
        [Description("Slaughter (1988): Brancos e Negros, 6-17 anos - (Dctric + Dcse) >= 36 mm")]
        SlaughterBlackMore36 = 5
    }
    /// <summary>
    /// Chooses the basis for ideal weight: an ideal IMC, an ideal body fat percentage, or a target
    /// body fat percentage.
    /// </summary>
    public enum IdealWeightBased
    {
        [Description("IMC Ideal")]
        ImcIdeal = 0,
        [Description("% de gordura ideal")]
        PercentFatIdeal = 1,
        [Description("% de gordura objetivado")]
        PercentFatObjectified = 2
    }
    /// <summary>
    /// The ranges share their end points (1-2, 2-3, and so on), so two sessions a week fits two
    /// labels. The value is only a position counted from 0.
    /// </summary>
    public enum Weekly
    {
        [Description("1 - 2 x semana")]
        Week12 = 0,
        [Description("2 - 3 x semana")]
        Week23 = 1,
        [Description("3 - 4 x semana")]
        Week34 = 2,
        [Description("4 - 5 x semana")]
        Week45 = 3,
        [Description("5 - 6 x semana")]
        Week56 = 4
    }
    public enum Daily
    {
        [Description("1 x ao dia")]
        Daily1 = 0,
        [Description("2 x por dia")]
        Daily2 = 1,
        [Description("2 - 3 x por dia")]
        Daily23 = 2
    }
    /// <summary>
    /// Values 0 to 3 index the duration ranges. The first label is a single 30-minute figure, and
    /// the next range starts at 30.
    /// </summary>
    public enum TimePerSession
    {
        [Description("30 minutos por sessão")]
        TimePerSession30 = 0,
        [Description("30 - 60 minutos por sessão")]
        TimePerSession3060 = 1,
        [Description("60 - 90 minutos por sessão")]
        TimePerSession6090 = 2,
        [Description("90 - 120 minutos por sessão")]
        TimePerSession90120 = 3,
    }
    /// <summary>
    /// Values 1, 2, 3, 5, 6, 8 rise as activity falls, ending at 8 for no exercise. Values 4 and 7
    /// are unused and there is no 0 member.
    /// </summary>
    public enum ExerciseAndUsual
    {
        [Description("Esforço ocupacional e recreacional intenso")]
        OccupaAndRecreaIntense = 1,
        [Description("Esforço ocupacional e recreacional moderado")]
        OccupaAndRecreaModerate = 2,
        [Description("Trabalho sedentário e esforço recreacional intenso")]
        SedenWorkAndIntenRecre = 3,
        [Description("Trabalho sedentário e esforço recreacional moderado")]
        SedenWorkAndModerRecre = 5,
        [Description("Trabalho sedentário e esforço recreacional leve")]
        SedenWorkAndLightRecre = 6,
        [Description("Ausência completa de qualquer exercício")]
        AbsencOfAnyExercise = 8
    }
    /// <summary>
    /// Not marked [Flags]: values are consecutive from 0, so several medicines cannot be combined
    /// into one value with a bitwise OR. Others sits at 100, so members added from 7 upward leave
    /// its stored value unchanged.
    /// </summary>
    public enum Medicines
    {
        [Description("Beta bloqueadores")]
        BetaBlockers = 0,
        [Description("Antidepressivos")]
        Antidepressants = 1,
        [Description("Contraceptivo")]
        Contraceptive = 2,
        [Description("Para emagrecimento")]
        Emaciation = 3,
        [Description("Reposição hormonal")]
        HormoneReplacement = 4,
        [Description("Broncodilatador")]
        Bronchodilator = 5,
        [Description("Diuréticos")]
        Diuretics = 6,

        [Description("Outros")]
        Others = 100
    }
    /// <summary>
    /// Same layout as Medicines: consecutive values from 0 to 6, then Others = 100, with no flag
    /// combining.
    /// </summary>
    public enum Pathologies
    {
        [Description("Hipertensão")]
        Hypertension = 0,
        [Description("Diabetes (tipo 2)")]
        DiabetesType2 = 1,
        [Description("Depressão")]
        Depression = 2,
        [Description("Osteoporose")]
        Osteoporosis = 3,
        [Description("Artrose")]
        Osteoarthritis = 4,
        [Description("Diabetes (tipo 1)")]
        DiabetesType1 = 5,
        [Description("Doença pulmonar obstrutiva crônica (DPOC)")]
        Dpoc = 6,

        [Description("Outros")]
        Others = 100
    }
    /// <summary>
    /// Same layout as Medicines: 0 to 6, then Others = 100.
    /// </summary>
    public enum OsteoArticulars
    {
        [Description("Tendinite")]
        Tendonitis = 0,
        [Description("Desgaste articular")]
        JointWear = 1,
        [Description("Lesão no menisco")]
        MeniscusInjury = 2,
        [Description("DORT/LER")]
        DortLer = 3,
        [Description("Bursite")]
        Bursitis = 4,
        [Description("Artrite reumática")]
        RheumatoidArthritis = 5,
        [Description("Artrose reumatóide")]
        RheumatoidOsteoArthritis = 6,

        [Description("Outros")]
        Others = 100
    }
    /// <summary>
    /// Same layout as Medicines: 0 to 6, then Others = 100.
    /// </summary>
    public enum Pains
    {
        [Description("Nas costas")]
        Back = 0,
        [Description("No peito")]
        Chest = 1,
        [Description("Tensão no trapézio")]
        TensionInTheTrapezius = 2,
        [Description("No joelho")]
        Knee = 3,
        [Description("Nas mãos e/ou punhos")]
        HandsOrWrists = 4,
        [Description("Nos pés")]
        Feet = 5,
        [Description("Lombalgia")]
        LowBackPain = 6,

        [Description("Outros")]
        Others = 100
    }
    /// <summary>
    /// Values 0 to 5, then Others = 100, so values 6 to 99 are free.
    /// </summary>
    public enum SkeletalMuscles
    {
        [Description("Estiramento muscular")]
        MuscleStretch = 0,
        [Description("Distensão muscular")]
        MuscleStrain = 1,
        [Description("Fibromialgia")]
        Fibromyalgia = 2,
        [Description("Contratura muscular")]
        MuscleContracture = 3,
        [Description("Sarcopenia")]
        Sarcopenia = 4,
        [Description("Déficit bilateral")]
        BilateralDeficit = 5,
        [Description("Outros")]
        Others = 100
    }
    /// <summary>
    /// Maximum heart rate equations. Karvonen's label states its formula, 220 minus age, so a
    /// 40-year-old gives 180. Sheffield has separate untrained and trained members.
    /// </summary>
    public enum EquationsFcMax
    {
        [Description("Karvonen (1957) 220-idade")]
        Karvonen = 0,
        [Description("Jones (1975)")]
        Jones = 1,
        [Description("Sheffield (1965) - destreinado")]
        SheffieldMuff = 2,
        [Description("Sheffield (1965) - treinado")]
        SheffieldTrained = 3,
        [Description("Seals e Tanaka (2001)")]
        SealsAndTanaka = 4
    }
    /// <summary>
    /// Postural findings seen from the side. Like RearView and PreviousView, values are consecutive
    /// from 0, and the first finding is also the default value.
    /// </summary>
    public enum SideView
    {
        [Description("Retificação Cervical")]
        CervicalCorrection = 0,
        [Description("Hiperlordose Cervical")]
        CervicalHyperlordosis = 1,
        [Description("Hipercifóse Torácica")]
        ThoracicKyphosis = 2,
        [Description("Hiperlordose Lombar")]
        LumbarHyperlordosis = 3,
        [Description("Genu Flexo")]
        GenuFlexo = 4,
        [Description("Genu Recurvado")]
        GenuBent = 5,
        [Description("Anteversão do Quadril")]
        HipAnteversion = 6,
        [Description("Retroversão do Quadril")]
        HipRetroversion = 7,
        [Description("Pé Plano")]
        FootPlan = 8,
        [Description("Pé Cavo")]
        FootCavo = 9,
        [Description("Pé Calcâneo")]
        FootCalcaneus = 10,
        [Description("Pé Equino")]
        EquineFoot = 11,
        [Description("Protusão Abdominal")]
        AbdominalProtrusion = 12,
        [Description("Rotação Interna dos Ombros")]
        InternalRotationOfShoulders = 13,
        [Description("Cifose")]
        Kyphosis = 14
    }
    /// <summary>
    /// Rear-view findings that repeat TypesOfScoliosis at different numbers: ScoliosisSimple is 7
    /// here but Simple is 1 there, so one cannot be cast into the other.
    /// </summary>
    public enum RearView
    {
        [Description("Escoliose Cervical")]
        CervicalScoliosis = 0,
        [Description("Escoliose Torácica")]
        ThoracicScoliosis = 1,
        [Description("Escoliose Lombar")]
        LumbarScoliosis = 2,
        [Description("Pé Varo")]
        FootVaro = 3,
        [Description("Pé Valgo")]
        FootValgus = 4,
        [Description("Encurtamento de Trapézio")]
        ShorteningKeystone = 5,
        [Description("Triângulo de tales assimétrico")]
        AsymmetricTriangleTales = 6,
        [Description("Escoliose Simples")]
        ScoliosisSimple = 7,
        [Description("Escoliose Total")]
        ScoliosisTotal = 8,
        [Description("Escoliose Dupla")]
        ScoliosisDuo = 9,
        [Description("Escoliose Tripla")]
        ScoliosisTriple = 10,
        [Description("Elevação da Escapula Esquerda")]
        ElevationLeftScapularis = 11,
        [Description("Elevação da Escapula Direita")]
        ElevationRightScapularis = 12,
        [Description("Adução da Escapula Esquerda")]
        AdductionLeftScapularis = 13,
        [Description("Adução da Escapula Direita")]
        AdductionRightScapularis = 14,
        [Description("Abdução da Escapula Esquerda")]
        AbductionLeftScapularis = 15,
        [Description("Abdução da Escapula Direita")]
        AbductionRightScapularis = 16
    }
    /// <summary>
    /// Shoulder elevation here is 4 (left) and 5 (right), while ShoulderAsymmetrical uses 1 and 2
    /// and adds Nothing = 0, so the two are not interchangeable by cast.
    /// </summary>
    public enum PreviousView
    {
        [Description("Pé Abduto")]
        FootAbduto = 0,
        [Description("Pé Aduto")]
        FootAdduct = 1,
        [Description("Genu Varo")]
        GenuVarus = 2,
        [Description("Genu Valgo")]
        GenuValgus = 3,
        [Description("Elevação do ombro esquerdo")]
        ElevationOfTheLeftShoulder = 4,
        [Description("Elevação do ombro direito")]
        ElevationOfTheRightShoulder = 5
    }
    public enum ShoulderAsymmetrical
    {
        [Description("Nenhum")]
        Nothing = 0,
        [Description("Elevação do ombro esquerdo")]
        ElevationOfTheLeftShoulder = 1,
        [Description("Elevação do ombro direito")]
        ElevationOfTheRightShoulder = 2
    }
    /// <summary>
    /// A higher value means less deviation: 1 marked, 3 moderate, 4 slight, 5 none. Value 2 is
    /// unused, and the default 0 has no member.
    /// </summary>
    public enum PosturalAssessmentCategory
    {
        [Description("Desvio acentuado")]
        MarkedDeviation = 1,
        [Description("Desvio moderado")]
        ModerateDeviation = 3,
        [Description("Desvio leve")]
        SlightDeviation = 4,
        [Description("Sem Desvio")]
        WithoutDeviation = 5
    }
    public enum TypesOfScoliosis
    {
        [Description("Nenhum")]
        Nothing = 0,
        [Description("Simples")]
        Simple = 1,
        [Description("Total")]
        Total = 2,
        [Description("Dupla")]
        Duo = 3,
        [Description("Tripla")]
        Triple = 4
    }
    /// <summary>
    /// Chooses whether a model is based on body fat percentage (0, the default) or on IMC (1).
    /// </summary>
    public enum ModelSpecification
    {
        [Description("Modelo por % de gordura")]
        ModelForPercentFat = 0,
        [Description("Modelo por IMC")]
        ModelForImc = 1
    }
    /// <summary>
    /// Values 0, 1, 2, 4, 6, 10 grow faster than the cigarette count: 20 a day is 4 and 40 or more
    /// is 10. A non-smoker is 0 here but 1 in SmokeWhaley.
    /// </summary>
    public enum Smoke
    {
        [Description("Não Fumante")]
        Nothing = 0,
        [Description("Charuto e/ou cachimbo")]
        CigarOrPipe = 1,
        [Description("10 cigarros ou menos por dia")]
        TenCigarettesOrMinus = 2,
        [Description("20 cigarros por dia")]
        TwentyCigarettes = 4,
        [Description("30 cigarros por dia")]
        ThirtyCigarettes = 6,
        [Description("40 cigarros ou mais por dia")]
        FourtyCigarretesOrMore = 10
    }
    /// <summary>
    /// Nothing = 0 is the default, so an unset field means no side.
    /// </summary>
    public enum DirectionEmicorpo
    {
        [Description("Nenhuma")]
        Nothing = 0
        , [Description("Esquerda")]
        Left = 1
        , [Description("Direita")]
        Right = 2
    }

}
