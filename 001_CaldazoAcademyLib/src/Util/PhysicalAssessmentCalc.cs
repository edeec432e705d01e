/*
 * Computes a physical assessment's results: body density and fat, lean and muscle mass from
 * skinfolds, circumferences and diameters; somatotype ratings; waist-to-hip risk and ideal weight;
 * postural region scores; flexibility ratings; and an aerobic capacity estimate. It also provides
 * static helpers that turn single readings into Portuguese labels. Calc is the instance entry
 * point. It reads a PhysicalAssessmentModel and fills this object's public properties in a fixed
 * order, and it writes a default gender back onto the model. The body-composition chain runs
 * density, then percent fat, then fat and lean mass, then muscle, then ideal weight, with each
 * step reading properties the previous one set. Most divisions go through SecuryDivision, so a
 * zero divisor yields 0 instead of an exception or infinity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Results live in public properties, so one instance holds the outcome of the last Calc call.
    /// Properties filled only inside the protocol branch of Calc keep their earlier values, or
    /// their defaults on a fresh instance, when a later model has no protocol.
    /// </summary>
    public class PhysicalAssessmentCalc
    {
        /// <summary>
        /// Chooses how Calc derives Muscle. A value of 1 uses the circumference regression in
        /// GetMuscle, and 0 subtracts fat, bone and residual mass from body mass. It is recomputed
        /// on every Calc that has a protocol and is read nowhere else.
        /// </summary>
        decimal _muscleMassMethod = 0;

        /// <summary>
        /// Order matters: somatotype and corrected circumferences need no gender, so they come
        /// before the gender default. Density must precede percent fat, and percent fat must
        /// precede fat, lean and muscle mass. Ideal fat percentage must precede ideal weight and
        /// overweight. Posture, flexibility and VO2 values are computed whether or not a protocol
        /// is set.
        /// </summary>
        public void Calc(PhysicalAssessmentModel model)
        {
            Endomorphy = GetEndomorphy(model.AnthropometryGroup.Skinfolds, model.AnthropometryGroup.Imc);
            Mesomorphy = GetMesomorphy(model.AnthropometryGroup.DoubleParts, model.AnthropometryGroup.Skinfolds, model.AnthropometryGroup.SimpleParts, model.AnthropometryGroup.Imc);
            Ectomorphia = GetEctomorphia(model.AnthropometryGroup.Imc);
            // Each corrected circumference is computed in cm and then squared. Only the squared
            // values feed GetMuscle. For example, an arm average of 32 cm with a 12 mm triceps
            // fold gives 32 − 0.31416 × 12 = 28.23, squared to 796.93.
            double armCircumferenceCorrectedCm = ArmCircumferenceCorrectedCm(model.AnthropometryGroup.DoubleParts, model.AnthropometryGroup.Skinfolds);
            double armCircumferenceCorrected = PhysicalAssessmentCalc.ArmCircumferenceCorrected(armCircumferenceCorrectedCm);
            double thighCircumferenceCorrectedCm = ThighCircumferenceCorrectedCm(model.AnthropometryGroup.DoubleParts, model.AnthropometryGroup.Skinfolds);
            double thighCircumferenceCorrected = PhysicalAssessmentCalc.ThighCircumferenceCorrected(thighCircumferenceCorrectedCm);
            double calfCircumferenceCorrectedCm = CalfCircumferenceCorrectedCm(model.AnthropometryGroup.DoubleParts, model.AnthropometryGroup.Skinfolds);
            double calfCircumferenceCorrected = PhysicalAssessmentCalc.CalfCircumferenceCorrected(calfCircumferenceCorrectedCm);
            // The default is written onto the model, not a local copy, so callers see "M"
            // afterwards. Every later call lower-cases the gender and would throw on null, so this
            // must stay ahead of them. The upper-case value still matches the "m" comparisons
            // because they use ToLower.
            if (model.GeneralData.Gender == null)
            {
                model.GeneralData.Gender = "M";
            }

            // Without a protocol there is no density equation to pick, so the whole
            // body-composition block is skipped and its properties are left untouched.
            if (model.AnthropometryGroup.Protocol != null)
            {
                BodyDensity u40 = model.AnthropometryGroup.Protocol.BodyDensity;
                Classification classification = model.AnthropometryGroup.Protocol.Classification;
                // The same BodyDensity value chosen here is passed on to GetPercentFat. For the
                // two Weltman choices, GetPercentFat ignores the density computed here and works
                // from abdomen, mass and stature directly.
                BodyDensityCalc = GetBodyDensity(u40, model.GeneralData.Gender, model.AnthropometryGroup.Skinfolds, model.GeneralData.Years, model.AnthropometryGroup.SimpleParts, model);
                PercentFat = GetPercentFat(classification, model.AnthropometryGroup, model.GeneralData.Gender, u40, BodyDensityCalc, model.AnthropometryGroup.Skinfolds, model.AnthropometryGroup.SimpleParts, model.AnthropometryGroup.Imc, model);
                // For example, mass 80 and 20% fat give FatMass 16, PercentLeanMass 80 and
                // LeanMass 64. FatMass is kept as decimal because the subtraction method below
                // mixes it with decimal masses.
                FatMass = (decimal)GetFatMass(model.AnthropometryGroup.Imc, PercentFat);
                PercentLeanMass = GetPercentLeanMass(PercentFat);
                LeanMass = GetLeanMass(model.AnthropometryGroup.Imc, PercentLeanMass);
                // Registry setting 0 means automatic: the subtraction method is used when both
                // humerus and femur diameters are above 0; otherwise it falls back to the
                // circumference method. Setting 2 forces the circumference method, and any other
                // value forces subtraction, even when a diameter is 0.
                _muscleMassMethod = 1;
                if (AppRegistry.Instance.PhysicalAssessmentCalcMuscleMethod == 0)
                {
                    if (model.AnthropometryGroup.SimpleParts.Humerus <= 0 || model.AnthropometryGroup.SimpleParts.Femur <= 0)
                        _muscleMassMethod = 1;
                    else
                        _muscleMassMethod = 0;
                }
                else if (AppRegistry.Instance.PhysicalAssessmentCalcMuscleMethod == 2)
                    _muscleMassMethod = 1;
                else
                    _muscleMassMethod = 0;

                if (_muscleMassMethod == 1)
                {
                    Muscle = GetMuscle(model.AnthropometryGroup, model.GeneralData.Gender, model.AnthropometryGroup.Imc, armCircumferenceCorrected, thighCircumferenceCorrected,
                                   calfCircumferenceCorrected, model.GeneralData.Years);
                    PercentMuscle = GetPercentMuscle(Muscle, model.AnthropometryGroup.Imc);
                }
                else
                {
                    // Bone mass is 3.02 × (h² × humerus × femur × 400)^0.712, with stature,
                    // humerus and femur divided by 100. For example, stature 175 with humerus 7
                    // and femur 10 gives 3.0625 × 0.07 × 0.10 × 400 = 8.575. That value raised to
                    // 0.712 is about 4.618, so the bone mass is about 13.95.
                    BonesMass = (decimal)(3.02 * Math.Pow(Math.Pow((double)model.AnthropometryGroup.Imc.Stature / 100, 2) * (double)model.AnthropometryGroup.SimpleParts.Humerus / 100 * (double)model.AnthropometryGroup.SimpleParts.Femur / 100 * 400, 0.712));

                    // Residual mass is a fixed share of body mass: 24.1% for "m" and 20.9% for
                    // every other gender value. For example, mass 80 gives 19.28 for a man.
                    if (model.GeneralData.Gender.ToLower() == "m")
                        ResidualMass = model.AnthropometryGroup.Imc.Mass * 0.241M;
                    else
                        ResidualMass = model.AnthropometryGroup.Imc.Mass * 0.209M;

                    // Muscle is whatever body mass is left after the three other components. For
                    // example, mass 80 − (16 fat + 13.95 bone + 19.28 residual) = 30.77, which is
                    // 38.46% of mass. The result can go negative if the other parts exceed mass.
                    Muscle = (double)(model.AnthropometryGroup.Imc.Mass - (FatMass + BonesMass + ResidualMass));
                    PercentMuscle = GetPercentMuscle(Muscle, model.AnthropometryGroup.Imc);
                }

                // Rcq is rounded to two decimals by GetRcq, which EstimatedRiskCalc relies on
                // because its bands stop at values such as 0.93 and 0.829.
                Rcq = GetRcq(model.AnthropometryGroup.SimpleParts);
                PercentFatIdeal = CalcPercentFatIdeal(model.GeneralData.Gender, model.GeneralData.Years, model.AnthropometryGroup.Protocol);
                IdealBodyWeight = CalcIdealBodyWeight(model.AnthropometryGroup.Protocol, LeanMass, model.AnthropometryGroup.Imc, PercentFatIdeal);
                OverWeight = Overweight(model.AnthropometryGroup.Imc, IdealBodyWeight);
                EstimatedRisk = EstimatedRiskCalc(Rcq, model.GeneralData.Years, model.GeneralData.Gender);
            }
            // Each region score sums the item ratings in that region as percentages of their
            // maximum. IndexTotalCorrection is the plain mean of the four region scores.
            RegionHeadNeck = RegionHeadNeckCalc(model.PosturalAnalisysGroup.PosturalAssessments);
            RegionOfDorsalColumnLumbar = RegionOfDorsalColumnLumbarCalc(model.PosturalAnalisysGroup.PosturalAssessments);
            RegionOfLowerLimbs = RegionOfLowerLimbsCalc(model.PosturalAnalisysGroup.PosturalAssessments);
            RegionOfTheAbdomenHip = RegionOfTheAbdomenHipCalc(model.PosturalAnalisysGroup.PosturalAssessments);
            IndexTotalCorrection = IndexTotalCorrectionCalc(RegionHeadNeck, RegionOfDorsalColumnLumbar, RegionOfTheAbdomenHip, RegionOfLowerLimbs);
            // Each flexibility rating picks an age column and a score row from its own gender
            // table. The three use different cut-offs and different label sets.
            BankWellsFlexibility = BankWellsCalc(model.GeneralData.Gender, model.GeneralData.Years, model.NeuroMuscularGroup.Flexibilities.BankWellsFlexibility.Flexibility);
            AbdominalFlexibility = AbdominalFlexibilityCalc(model.GeneralData.Gender, model.GeneralData.Years, model.NeuroMuscularGroup.Flexibilities.AbdominalFlexibility.Flexibility);
            ArmFlexionFlexibility = ArmFlexionFlexibilityCalc(model.GeneralData.Gender, model.GeneralData.Years, model.NeuroMuscularGroup.Flexibilities.ArmFlexionFlexibility.Flexibility);
            // CalcVo2Max sets fcMaximValue only on its Astrand–Ryhming path, so FcMaximValue stays
            // 0 for every other test.
            int fcMaximValue = 0;
            Vo2Max = CalcVo2Max(model, ref fcMaximValue);
            FcMaximValue = fcMaximValue;
            // The age factor rescales the absolute estimate, and dividing by mass × 1/1000 gives a
            // per-kilogram value. For example, 2.621 at age 40 (factor 0.78) gives 2.044, and at
            // 80 kg that is 25.55. A mass of 0 divides by 1 instead.
            Vo2MaxFixed = FixVo2MaxFactor(model)*Vo2Max;
            Vo2MaxByMass = Vo2MaxFixed*1000/(model.AnthropometryGroup.Imc.Mass == 0 ? 1 : model.AnthropometryGroup.Imc.Mass);
        }

        /// <summary>
        /// Maps age to a correction factor. Each key is the exclusive upper bound of a band, and
        /// the entries are written in ascending order, so the first key above the age marks its
        /// band. For example, 17 gives 1.1, 30 gives 0.87 (30 &lt; 35), and 40 gives 0.78 (40 &lt;
        /// 45).
        /// </summary>
        decimal FixVo2MaxFactor(PhysicalAssessmentModel model)
        {
            int years = model.GeneralData.Years;
            Dictionary<int, decimal> dictAgesFactor = new Dictionary<int, decimal>()
            {
                {20, 1.1M},
                {28, 1.0M},
                {35, 0.87M},
                {40, 0.83M},
                {45, 0.78M},
                {50, 0.75M},
                {55, 0.71M},
                {60, 0.68M},
                {65, 0.65M},
                {200, 0.63M},
            };
            foreach (int age in dictAgesFactor.Keys)
            {
                if (years < age)
                {
                    return dictAgesFactor[age];
                }
            }
            // Reached only for ages of 200 or more, which makes the corrected VO2 0.
            return 0;
        }

        #region Public Properties


        public decimal Vo2MaxByMass { get; set; }

        public decimal Vo2MaxFixed { get; set; }

        public decimal Vo2Max { get; set; }

        public decimal ResidualMass { get; set; }

        public decimal BonesMass { get; set; }

        /// <summary>
        /// Rates arm flexion repetitions against a gender table. A gender other than "m" uses the
        /// female table.
        /// </summary>
        private string ArmFlexionFlexibilityCalc(string gender, int years, decimal flexibility)
        {
            // Row 0 holds exclusive upper age bounds, one column per age band. Rows 1 to 4 hold
            // the minimum score for each rating, highest first. Row 5 is all zeros and catches any
            // non-negative score.
            int[,] MASCULINO =
               {
                   {20,30,40,50,60,1000},
                   {39,36,30,22,21,18},
                   {29,29,22,17,13,11},
                   {23,22,17,13,10,8},
                   {18,17,12,10,7,5},
                   {0,0,0,0,0,0}
               };

            int[,] FEMENINO =
               {
                   {20,30,40,50,60,1000},
                   {33,30,27,24,21,17},
                   {25,21,20,15,11,12},
                   {18,15,13,11,7,5},
                   {12,10,8,5,2,1},
                   {0,0,0,0,0,0}
               };

            int idade = 0;
            int pontuacao = 1;
            int[,] table = gender.ToLower() == "m" ? MASCULINO : FEMENINO;
            // Finds the first column whose bound exceeds the age. An age of 1000 or more leaves
            // the loop at 6, which the next step clamps to the last column.
            for (idade = 0; idade < 6; idade++)
            {
                if (years < table[0, idade])
                    break;
            }

            if (idade > 5)
                idade = 5;

            // Walks down the rows and stops at the first threshold the score meets. A negative
            // score passes row 5 without stopping and ends at 6, which also falls to the default
            // label. For example, a man of 35 (column 2) with 25 fails 30 in row 1 and meets 22 in
            // row 2, giving "Bom".
            while (pontuacao < 6)
            {
                if (flexibility >= table[pontuacao, idade])
                    break;
                pontuacao++;
            }

            switch (pontuacao)
            {
                case 1:
                    return "Excelente";
                case 2:
                    return "Bom";
                case 3:
                    return "Médio";
                case 4:
                    return "Regular";
                default:
                    return "Fraco";
            }
        }

        /// <summary>
        /// Same table walk as ArmFlexionFlexibilityCalc, but with sit-and-reach thresholds and a
        /// different label set. For example, a woman of 25 (column 1) with 38 fails 41 and meets
        /// 37, so she lands in row 2, "Acima da média".
        /// </summary>
        private string BankWellsCalc(string gender, int years, decimal flexibility)
        {
            int[,] MASCULINO =
                {
                    {20,30,40,50,60,1000},
                    {39,40,38,35,35,33},
                    {34,34,33,29,28,25},
                    {29,30,28,24,24,20},
                    {24,25,23,18,16,15},
                    {0,0,0,0,0,0}
                };
            int[,] FEMENINO =
                {
                    {20,30,40,50,60,1000},
                    {43,41,41,38,39,35},
                    {38,37,36,34,33,31},
                    {34,33,32,30,30,27},
                    {29,28,27,25,25,23},
                    {0,0,0,0,0,0}
                };

            int idade = 0;
            int pontuacao = 1;
            int[,] table = gender.ToLower() == "m" ? MASCULINO : FEMENINO;
            for (idade = 0; idade < 6; idade++)
            {
                if (years < table[0, idade])
                    break;
            }

            if (idade > 5)
                idade = 5;

            while (pontuacao < 6)
            {
                if (flexibility >= table[pontuacao, idade])
                    break;
                pontuacao++;
            }

            switch (pontuacao)
            {
                case 1:
                    return "Excelente";
                case 2:
                    return "Acima da média";
                case 3:
                    return "Média";
                case 4:
                    return "Abaixo da Média";
                default:
                    return "Ruim";
            }

        }

        /// <summary>
        /// Same table walk again, with abdominal thresholds and the same labels as arm flexion. For
        /// example, a man of 45 (column 3) with 30 fails 31 and meets 26, so he lands in row 2,
        /// "Bom".
        /// </summary>
        private string AbdominalFlexibilityCalc(string gender, int years, decimal flexibility)
        {
            int[,] MASCULINO =
                {
                    {20,30,40,50,60,1000},
                    {48,43,36,31,26,23},
                    {42,37,31,26,22,11},
                    {38,33,27,22,18,12},
                    {33,29,22,17,13,7},
                    {0,0,0,0,0,0}
                };
            int[,] FEMENINO =
                {
                    {20,30,40,50,60,1000},
                    {42,36,29,25,19,16},
                    {26,31,24,20,12,12},
                    {32,25,20,15,5,4},
                    {27,21,15,7,3,2},
                    {0,0,0,0,0,0}
                };

            int idade = 0;
            int pontuacao = 1;
            int[,] table = gender.ToLower() == "m" ? MASCULINO : FEMENINO;
            for (idade = 0; idade < 6; idade++)
            {
                if (years < table[0, idade])
                    break;
            }

            if (idade > 5)
                idade = 5;

            while (pontuacao < 6)
            {
                if (flexibility >= table[pontuacao, idade])
                    break;
                pontuacao++;
            }

            switch (pontuacao)
            {
                case 1:
                    return "Excelente";
                case 2:
                    return "Bom";
                case 3:
                    return "Médio";
                case 4:
                    return "Regular";
                default:
                    return "Fraco";
            }
        }




        public double Ectomorphia { get; set; }

        public double Mesomorphy { get; set; }

        public double Endomorphy { get; set; }

        public double IdealBodyWeight { get; set; }

        public double OverWeight { get; set; }

        public string EstimatedRisk { get; set; }

        public double Muscle { get; set; }

        public double PercentFatIdeal { get; set; }

        public double Rcq { get; set; }

        public double PercentMuscle { get; set; }

        public double LeanMass { get; set; }

        public double PercentLeanMass { get; set; }

        public decimal FatMass { get; set; }

        public double BodyDensityCalc { get; set; }

        /// <summary>
        /// Shared guard used by most calculations here. A divisor of exactly 0 yields 0, so results
        /// built on a missing measurement come out as 0 or as the formula's constant term, never as
        /// an exception. For example, SecuryDivision(5, 0) returns 0.
        /// </summary>
        public static double SecuryDivision(double dividend, double divisor)
        {
            return (divisor == 0) ? 0 : dividend / divisor;
        }

        /// <summary>
        /// Takes no input and always works on the same four fixed points. It centres x and y on
        /// their means (x mean 25, y mean 4.055) and divides the sum of the cross products by the
        /// sum of the squared y deviations. That is −12.4 / 0.3085, about −40.19.
        /// </summary>
        public static double Inclination()
        {
            double x1 = 10, x2 = 20, x3 = 30, x4 = 40, y1 = 4.42, y2 = 4.20, y3 = 3.91, y4 = 3.69;
            double yMedia = SecuryDivision(y1 + y2 + y3 + y4, 4);
            double xMedia = SecuryDivision(x1 + x2 + x3 + x4, 4);
            y1 = yMedia - y1;
            y2 = yMedia - y2;
            y3 = yMedia - y3;
            y4 = yMedia - y4;
            x1 = xMedia - x1;
            x2 = xMedia - x2;
            x3 = xMedia - x3;
            x4 = xMedia - x4;
            double sumProduct = y1 * x1 + y2 * x2 + y3 * x3 + y4 * x4;
            double result = SecuryDivision(sumProduct, Math.Pow(y1, 2) + Math.Pow(y2, 2) + Math.Pow(y3, 2) + Math.Pow(y4, 2));
            return result;
        }
        #region Public Methods

        /// <summary>
        /// Mean of the four region percentages. For example, 100, 80, 60 and 60 give 75.
        /// </summary>
        public static double IndexTotalCorrectionCalc(double regionHeadNeck, double regionOfDorsalColumnLumbar, double regionOfTheAbdomenHip, double regionOfLowerLimbs)
        {
            return PhysicalAssessmentCalc.SecuryDivision((regionHeadNeck + regionOfDorsalColumnLumbar + regionOfTheAbdomenHip) + regionOfLowerLimbs, 4);
        }

        /// <summary>
        /// Each rating is cast to its enum integer and summed. The divisor of 20 is five times the
        /// four items, so the result is a percentage of a maximum of 5 per item: four ratings of 5
        /// give 100, and four of 3 give 60.
        /// </summary>
        public static double RegionOfLowerLimbsCalc(PosturalAssessmentsModel posturalAssessments)
        {
            return SecuryDivision
                (
                       ((int)posturalAssessments.KneePd.PosturalAssessment
                        + (int)posturalAssessments.HeelsPd.PosturalAssessment
                        + (int)posturalAssessments.Feet.PosturalAssessment
                        + (int)posturalAssessments.KneePl.PosturalAssessment),
                 20) * 100;
        }

        /// <summary>
        /// Three items over a maximum of 15. The Trunk rating is also counted in the dorsal and
        /// lumbar region.
        /// </summary>
        public static double RegionOfTheAbdomenHipCalc(PosturalAssessmentsModel posturalAssessments)
        {
            return SecuryDivision
            (
                    ((int)posturalAssessments.HipPd.PosturalAssessment
                    + (int)posturalAssessments.Trunk.PosturalAssessment
                    + (int)posturalAssessments.AbdomenHip.PosturalAssessment),
            15) * 100;
        }

        /// <summary>
        /// Four items over a maximum of 20. It shares the Trunk rating with the abdomen and hip
        /// region.
        /// </summary>
        public static double RegionOfDorsalColumnLumbarCalc(PosturalAssessmentsModel posturalAssessments)
        {
            return SecuryDivision
            (
                    ((int)posturalAssessments.ColumnTriangleTalesAsymmetric.PosturalAssessment
                    + (int)posturalAssessments.Trunk.PosturalAssessment
                    + (int)posturalAssessments.Kyphosis.PosturalAssessment
                    + (int)posturalAssessments.Lordosis.PosturalAssessment),
            20) * 100;
        }

        /// <summary>
        /// Five items over a maximum of 25. For example, ratings of 5, 5, 3, 3 and 1 give 17 / 25 ×
        /// 100 = 68.
        /// </summary>
        public static double RegionHeadNeckCalc(PosturalAssessmentsModel posturalAssessments)
        {
            return SecuryDivision
            (
                    ((int)posturalAssessments.HeadNeck.PosturalAssessment
                    + (int)posturalAssessments.ShoulderScapula.PosturalAssessment
                    + (int)posturalAssessments.Neck.PosturalAssessment
                    + (int)posturalAssessments.Pectoral.PosturalAssessment
                    + (int)posturalAssessments.ShoulderScapulaPl.PosturalAssessment),
            25) * 100;
        }

        /// <summary>
        /// Maps a rating held as a string to a label with a leading space, ready to append after an
        /// item name. Any other string yields "".
        /// </summary>
        public static string VerifyPosturalAssessmentCategory(string posturalAssessment)
        {
            if (posturalAssessment == "1")
                return " Desvio acentuado";
            if (posturalAssessment == "3")
                return " Desvio moderado";
            if (posturalAssessment == "5")
                return " Sem desvio";

            return "";
        }

        /// <summary>
        /// Target heart rate at a percentage of a given maximum, truncated to an int. For example,
        /// a maximum of 180 at 70 gives 126.
        /// </summary>
        public static int FcInExercise(double fcMaxim, int percent)
        {
            return (int)SecuryDivision(fcMaxim * percent, 100);
        }

        /// <summary>
        /// Builds the maximum from age as 208 − 0.7 × years before applying the percentage. For
        /// example, age 40 gives 180, and 75% of that is 135.
        /// </summary>
        public static int FcInExerciseCardio(int years, int percent)
        {
            double FcMaxim = 208 - 0.7000 * years;
            return (int)SecuryDivision(FcMaxim * percent, 100);
        }

        /// <summary>
        /// Scores up to 8 are "Muito, muito leve" and scores of 19 and up are "Muito, muito
        /// intenso". The bands in between each cover two points. A value that fits no band returns
        /// "".
        /// </summary>
        public static string VerifyPerceivedExertionEnd(StressTestModel stressTest)
        {
            if (stressTest.PerceivedExertionEnd <= 8)
                return "Muito, muito leve";
            if (stressTest.PerceivedExertionEnd >= 9 && stressTest.PerceivedExertionEnd <= 10)
                return "Muito leve";
            if (stressTest.PerceivedExertionEnd >= 11 && stressTest.PerceivedExertionEnd <= 12)
                return "Leve";
            if (stressTest.PerceivedExertionEnd >= 13 && stressTest.PerceivedExertionEnd <= 14)
                return "Moderado";
            if (stressTest.PerceivedExertionEnd >= 15 && stressTest.PerceivedExertionEnd <= 16)
                return "Intenso, vigoroso";
            if (stressTest.PerceivedExertionEnd >= 17 && stressTest.PerceivedExertionEnd <= 18)
                return "Muito intenso";
            if (stressTest.PerceivedExertionEnd >= 19)
                return "Muito, muito intenso";

            return "";
        }

        /// <summary>
        /// A null gender is treated as "m". Each age band tests its labels from the top down and
        /// returns at the first match. A gender other than "m" or "f", or a value that falls
        /// between two bands, ends at "".
        /// </summary>
        public static string VerifyCalcVoMax(string pupilGender, double years, double calcVoMax)
        {
            if (pupilGender == null)
                pupilGender = "m";

            if (pupilGender.ToLower() == "m")
            {
                if (years <= 29.99)
                {
                    if (calcVoMax > 53) return "Excelente";
                    if (calcVoMax >= 43 && calcVoMax <= 52.99) return "Bom";
                    if (calcVoMax >= 34 && calcVoMax <= 42.99) return "Regular";
                    if (calcVoMax >= 25 && calcVoMax <= 33.99) return "Abaixo da média";
                    if (calcVoMax <= 24.99) return "Muito abaixo da média";
                }
                if (years <= 39.99 && years >= 30)
                {
                    if (calcVoMax >= 49) return "Excelente";
                    if (calcVoMax >= 39 && calcVoMax <= 48.99) return "Bom";
                    if (calcVoMax >= 31 && calcVoMax <= 38.99) return "Regular";
                    if (calcVoMax >= 23 && calcVoMax <= 30.99) return "Abaixo da média";
                    if (calcVoMax <= 22.99) return "Muito abaixo da média";
                }
                if (years <= 49.99 && years >= 40)
                {
                    if (calcVoMax >= 45) return "Excelente";
                    if (calcVoMax >= 36 && calcVoMax <= 44.99) return "Bom";
                    if (calcVoMax >= 27 && calcVoMax <= 35.99) return "Regular";
                    if (calcVoMax >= 20 && calcVoMax <= 26.99) return "Abaixo da média";
                    if (calcVoMax <= 19.99) return "Muito abaixo da média";
                }
                if (years <= 59.99 && years >= 50)
                {
                    if (calcVoMax >= 43) return "Excelente";
                    if (calcVoMax >= 34 && calcVoMax <= 42.99) return "Bom";
                    if (calcVoMax >= 25 && calcVoMax <= 33.99) return "Regular";
                    if (calcVoMax >= 18 && calcVoMax <= 24.99) return "Abaixo da média";
                    if (calcVoMax <= 17.99) return "Muito abaixo da média";
                }
                if (years >= 60)
                {
                    if (calcVoMax >= 41) return "Excelente";
                    if (calcVoMax >= 31 && calcVoMax <= 40.99) return "Bom";
                    if (calcVoMax >= 23 && calcVoMax <= 30.99) return "Regular";
                    if (calcVoMax >= 16 && calcVoMax <= 22.99) return "Abaixo da média";
                    if (calcVoMax <= 15.99) return "Muito abaixo da média";
                }
            }
            if (pupilGender.ToLower() == "f")
            {
                if (years <= 29.99)
                {
                    if (calcVoMax >= 49) return "Excelente";
                    if (calcVoMax >= 38 && calcVoMax <= 48.99) return "Bom";
                    if (calcVoMax >= 31 && calcVoMax <= 37.99) return "Regular";
                    if (calcVoMax >= 24 && calcVoMax <= 30.99) return "Abaixo da média";
                    if (calcVoMax <= 23.99) return "Muito abaixo da média";
                }
                if (years <= 39.99 && years >= 30)
                {
                    if (calcVoMax > 45) return "Excelente";
                    if (calcVoMax >= 34 && calcVoMax <= 44.99) return "Bom";
                    if (calcVoMax >= 28 && calcVoMax <= 33.99) return "Regular";
                    if (calcVoMax >= 20 && calcVoMax <= 27.99) return "Abaixo da média";
                    if (calcVoMax <= 19.99) return "Muito abaixo da média";
                }
                if (years <= 49.99 && years >= 40)
                {
                    if (calcVoMax >= 42) return "Excelente";
                    if (calcVoMax >= 31 && calcVoMax <= 41.99) return "Bom";
                    if (calcVoMax >= 24 && calcVoMax <= 30.99) return "Regular";
                    if (calcVoMax >= 17 && calcVoMax <= 23.99) return "Abaixo da média";
                    if (calcVoMax <= 16.99) return "Muito abaixo da média";
                }
                if (years <= 59.99 && years >= 50)
                {
                    if (calcVoMax >= 38) return "Excelente";
                    if (calcVoMax >= 28 && calcVoMax <= 37.99) return "Bom";
                    if (calcVoMax >= 21 && calcVoMax <= 27.99) return "Regular";
                    if (calcVoMax >= 15 && calcVoMax <= 20.99) return "Abaixo da média";
                    if (calcVoMax <= 14.99) return "Muito abaixo da média";
                }
                if (years >= 60)
                {
                    if (calcVoMax >= 34) return "Excelente";
                    if (calcVoMax >= 24 && calcVoMax <= 33.99) return "Bom";
                    if (calcVoMax >= 18 && calcVoMax <= 23.99) return "Regular";
                    if (calcVoMax >= 13 && calcVoMax <= 17.99) return "Abaixo da média";
                    if (calcVoMax <= 12.99) return "Muito abaixo da média";
                }
            }
            return "";
        }

        /// <summary>
        /// Classifies the percentage from FunctionalDeficit. For example, a measured 35 against a
        /// predicted 40 is 12.5, "não-significativo". A negative deficit, meaning a measured value
        /// above the prediction, returns "Bom".
        /// </summary>
        public static string VerifyFunctionalDeficit(double functionalDeficit)
        {
            if (functionalDeficit < 0)
                return "Bom";
            if (functionalDeficit <= 25 && functionalDeficit >= 0)
                return "Déficit funcional aeróbio não-significativo";
            if (functionalDeficit < 41 && functionalDeficit > 25)
                return "Déficit funcional aeróbio leve";
            if (functionalDeficit <= 54.99 && functionalDeficit >= 41)
                return "Déficit funcional aeróbio moderado";
            if (functionalDeficit <= 67.99 && functionalDeficit >= 55)
                return "Déficit funcional aeróbio alto";
            if (functionalDeficit >= 68)
                return "Déficit funcional aeróbio muito alto";
            return "";
        }

        /// <summary>
        /// Diastolic rating from the value after the slash. For example, "130/85" gives 85, which
        /// is "Normal". A missing value or one without a slash becomes 0 and so rates as "Ótima".
        /// </summary>
        public static string VerifyPadRest(CardiorespiratoryModel cardiorespiratory)
        {
            int mmHgDown = GetmmHgDown(cardiorespiratory.PaRest);

            if (mmHgDown <= 80)
                return "Ótima";
            if (mmHgDown <= 85 && mmHgDown > 80)
                return "Normal";
            if (mmHgDown <= 89 && mmHgDown > 85)
                return "Limítrofe";
            if (mmHgDown >= 90)
                return "Hipertensão";

            return "";
        }

        /// <summary>
        /// Splits on '/' and converts the second part. A null value or one without a slash gives 0.
        /// </summary>
        private static int GetmmHgDown(string paRest)
        {
            if (paRest != null && paRest.Contains("/"))
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(paRest.Split('/')[1], 0);

            return 0;
        }

        /// <summary>
        /// Systolic rating from the value before the slash. For example, "130/85" gives 130, which
        /// is "Normal". Here too, a missing reading yields 0 and "Ótima".
        /// </summary>
        public static string VerifyPasRest(CardiorespiratoryModel cardiorespiratory)
        {
            int mmHgUp = GetmmHgUp(cardiorespiratory.PaRest);

            if (mmHgUp <= 120)
                return "Ótima";
            if (mmHgUp <= 130 && mmHgUp > 120)
                return "Normal";
            if (mmHgUp <= 139 && mmHgUp > 130)
                return "Limítrofe";
            if (mmHgUp >= 140)
                return "Hipertensão";

            return "";
        }

        /// <summary>
        /// Splits on '/' and converts the first part. A null value or one without a slash gives 0.
        /// </summary>
        private static int GetmmHgUp(string paRest)
        {
            if (paRest != null && paRest.Contains("/"))
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(paRest.Split('/')[0], 0);

            return 0;
        }

        /// <summary>
        /// BMI bands. For example, 27.3 is "Sobrepeso" and 40 or more is "Obesidade 3". A value
        /// that fits no band returns "".
        /// </summary>
        public static string ClassificationWeight(ImcModel imcModel)
        {
            if (Convert.ToDouble(imcModel.Imc) < 18.5)
                return "Deficiência de peso";
            if (Convert.ToDouble(imcModel.Imc) >= 18.5 && Convert.ToDouble(imcModel.Imc) <= 24.9)
                return "Peso normal";
            if (Convert.ToDouble(imcModel.Imc) >= 25 && Convert.ToDouble(imcModel.Imc) <= 29.9)
                return "Sobrepeso";
            if (Convert.ToDouble(imcModel.Imc) >= 30 && Convert.ToDouble(imcModel.Imc) <= 34.9)
                return "Obesidade 1";
            if (Convert.ToDouble(imcModel.Imc) >= 35 && Convert.ToDouble(imcModel.Imc) <= 39.9)
                return "Obesidade 2";
            if (Convert.ToDouble(imcModel.Imc) >= 40)
                return "Obesidade 3";

            return "";
        }

        /// <summary>
        /// Labels the total from GetIndexCoronaryValue. Totals below 6, above 62, or not whole
        /// numbers fitting a band return "".
        /// </summary>
        public static string GetIndexCoronaryValueString(double indexCoronaryValue)
        {
            if (indexCoronaryValue >= 6 && indexCoronaryValue <= 11)
                return "Risco bem abaixo da média";
            if (indexCoronaryValue >= 12 && indexCoronaryValue <= 17)
                return "Risco abaixo da média";
            if (indexCoronaryValue >= 18 && indexCoronaryValue <= 24)
                return "Risco médio";
            if (indexCoronaryValue >= 25 && indexCoronaryValue <= 31)
                return "Risco moderado";
            if (indexCoronaryValue >= 32 && indexCoronaryValue <= 40)
                return "Alto risco";
            if (indexCoronaryValue >= 41 && indexCoronaryValue <= 62)
                return "Risco avançado";

            return "";
        }

        /// <summary>
        /// Adds the age points to the integer value of each of the seven answers. The sum is built
        /// only when IsValidIndexCoronary confirms all seven answers have a description; otherwise
        /// the result is 0, which GetIndexCoronaryValueString maps to "".
        /// </summary>
        public static int GetIndexCoronaryValue(PhysicalAssessmentModel model)
        {
            var indexCoronaryModel = model.AnamnesisGroup.IndexCoronary;
            if (IsValidIndexCoronary(indexCoronaryModel))
                return PhysicalAssessmentCalc.GetIndexCoronaryAge(model.GeneralData.Years)
                    + (int)indexCoronaryModel.FamilyHistory.FamilyHistory
                    + (int)indexCoronaryModel.Weight.Weight
                    + (int)indexCoronaryModel.Smoke.Smoke
                    + (int)indexCoronaryModel.ExerciseAndUsual.ExerciseAndUsual
                    + (int)indexCoronaryModel.Cholesterol.Cholesterol
                    + (int)indexCoronaryModel.BloodPressure.BloodPressure
                    + (int)indexCoronaryModel.Gender.Gender;

            return 0;
        }

        /// <summary>
        /// Age points for the coronary index. For example, 35 gives 3 and 55 gives 6. Ages outside
        /// 10 to 70, or fractional ages such as 20.5 that fall between bands, give −1 and lower the
        /// total.
        /// </summary>
        public static int GetIndexCoronaryAge(double years)
        {
            if (years >= 10 && years <= 20)
                return 1;
            if (years >= 21 && years <= 30)
                return 2;
            if (years >= 31 && years <= 40)
                return 3;
            if (years >= 41 && years <= 50)
                return 4;
            if (years >= 51 && years <= 60)
                return 6;
            if (years >= 61 && years <= 70)
                return 8;

            return -1;
        }

        /// <summary>
        /// Same bands as GetIndexCoronaryAge, returning the description of the matching Age enum
        /// value instead of points. It returns "" outside the bands.
        /// </summary>
        public static string GetIndexCoronaryAgeString(double years)
        {
            if (years >= 10 && years <= 20)
                return Age.Age1020.GetDescription();
            if (years >= 21 && years <= 30)
                return Age.Age2130.GetDescription();
            if (years >= 31 && years <= 40)
                return Age.Age3140.GetDescription();
            if (years >= 41 && years <= 50)
                return Age.Age4150.GetDescription();
            if (years >= 51 && years <= 60)
                return Age.Age5160.GetDescription();
            if (years >= 61 && years <= 70)
                return Age.Age6170.GetDescription();

            return "";
        }

        /// <summary>
        /// Shortfall of the measured value as a percentage of the predicted one. For example,
        /// measured 35 against predicted 40 gives 12.5. A predicted value of 0 gives 0.
        /// </summary>
        public static double FunctionalDeficit(double calcVoMax, double calcVoMaxProvided)
        {
            return SecuryDivision(calcVoMaxProvided - calcVoMax, calcVoMaxProvided) * 100;
        }

        /// <summary>
        /// Predicted aerobic capacity falls linearly with age. For example, an adult man of 40 gets
        /// 52.727 − 15.824 = 36.903. A null or empty gender counts as "m", and any other gender or
        /// classification gives 0.
        /// </summary>
        public static double CalcVoMaxProvided(string pupilGender, double years, Classification classification)
        {
            if (String.IsNullOrEmpty(pupilGender))
                pupilGender = "m";

            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return 52.727 - years * 0.3956;
            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return 68.168 - years * 0.3395;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return 42.424 - years * 0.2610;
            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return 58.684 - years * 0.3124;

            return 0;
        }

        /// <summary>
        /// Instance-side estimate used by Calc. It produces a value only for the Astrand–Ryhming
        /// cycle test; every other test returns 0 here.
        /// </summary>
        public static decimal CalcVo2Max(PhysicalAssessmentModel model, ref int fcMaximValue)
        {
            // The catch turns any failure into 0: fewer than five collected samples, or a potency
            // that cannot be converted.
            try
            {
                if (model.CardiorespiratoryGroup.TestingEfforts.TestEfforts.CycleErgometerTest == CycleErgometerTest.AstrandRyhming)
                {
                    // The member's own heart rates: the maximum from the chosen equation and age,
                    // the resting rate as recorded. The maximum is also returned through fcMaximValue.
                    double fcMax = FcMaxim(model.GeneralData.Years, model.CardiorespiratoryGroup.Cardiorespiratory);
                    int fcRest = model.CardiorespiratoryGroup.Cardiorespiratory.FcRest;

                    // Uses the mean of the fourth and fifth collected samples, so at least five
                    // samples must exist or the catch returns 0.
                    var fcEffort = (model.CardiorespiratoryGroup.TestingEfforts.StressTest.DataCollect[3].FcEffort+model.CardiorespiratoryGroup.TestingEfforts.StressTest.DataCollect[4].FcEffort) / 2;

                    fcMaximValue = Convert.ToInt32(fcMax);
                    var lastCalc = (0.129 + 0.014 * Convert.ToDouble(model.CardiorespiratoryGroup.TestingEfforts.StressTest.Potency));
                    // The formula is (fcMax − fcRest) / (fcEffort − fcRest) × (0.129 + 0.014 ×
                    // potency). For a man of 40 (Karvonen: 180) resting at 60, with effort 130 and
                    // potency 100: 120 / 70 ≈ 1.714, times 1.529 ≈ 2.621. The result is clamped to
                    // 0..int.MaxValue.
                    var ret = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(SecuryDivision((fcMax - fcRest), (Convert.ToDouble(fcEffort) - fcRest)) * lastCalc, 0M, int.MaxValue);

                    return ret;
                }
            }
            catch
            {
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Maximum heart rate from the last Calc. It is 0 unless the Astrand–Ryhming cycle test was
        /// selected.
        /// </summary>
        public int FcMaximValue { get; set; }

        /// <summary>
        /// Picks one equation by testModels, then by the protocol enum for that test. The protocol
        /// arguments for other tests are ignored. Each matching branch returns directly. Any
        /// combination with no matching branch falls through to the final 0, for example an unknown
        /// protocol, a Balke option outside 1 to 3, a RunOrWalk phase outside 1 and 2, or a gender
        /// other than "m" or "f" in the branches that return per gender. pupilGender is lower-cased
        /// without a null check.
        /// </summary>
        public static double CalcVoMax(TestEffortsModels testModels, TreadmillTest treadmillTest, FieldTest fieldTest, CycleErgometerTest cycleErgometerTest, TestBankStep testBankStep,
                                       TestWithoutExercise testWithoutExercise, string pupilGender, double years, StressTestModel stressTest, double fcMaxim,
                                       CardiorespiratoryModel cardiorespiratory, ImcModel imcModel, ModelSpecification modelSpecification, FirstQuestion firstQuestion,
                                       SecondQuestion secondQuestion, ThirdQuestion thirdQuestion, double percentFat, LevelOfPractice levelOfPractice, SmokeWhaley smokeWhaley)
        {
            // A missing time returns 0 before any test is examined, even for tests whose formulas
            // do not use the time.
            if (stressTest.TimeMinSec == null)
                return 0;

            // The time is read as minutes and seconds separated by a colon. For example, "09:30"
            // gives 9 and 30. A value without a colon, or with a part that is not a number, throws
            // here.
            string[] arrTime = stressTest.TimeMinSec.Split(':');
            int minutes = Convert.ToInt32(arrTime[0]);
            int seconds = Convert.ToInt32(arrTime[1]);

            #region Protocolo em teste na esteira

            if (testModels == TestEffortsModels.TreadmillTest)
            {
                // The seconds are turned into a fraction of a minute by dividing by 60, so 9:30
                // becomes 9.5. A man then gets 8.33 + 2.94 × 9.5 = 36.26.
                if (treadmillTest == TreadmillTest.Bruce)
                {
                    if (pupilGender.ToLower() == "m")
                        return 8.33 + (2.94 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                    if (pupilGender.ToLower() == "f")
                        return 8.05 + (2.74 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                }
                // The option number selects the equation, and only the inclination is used. For
                // example, an inclination of 12 gives 31.6 with option 1, 144 × 0.193 = 27.79 with
                // option 2, and 95.94 × 0.193 = 18.52 with option 3.
                if (treadmillTest == TreadmillTest.Balke)
                {
                    if (stressTest.ProtocolOption == 1)
                        return 10.6 + (1.75 * Convert.ToDouble(stressTest.Inclination));
                    if (stressTest.ProtocolOption == 2)
                        return 144 * (0.073 + SecuryDivision(Convert.ToDouble(stressTest.Inclination), 100));
                    if (stressTest.ProtocolOption == 3)
                        return 95.94 * (0.073 + SecuryDivision(Convert.ToDouble(stressTest.Inclination), 100));
                }
                // Uses exactly the same time-based equations as the Bruce branch above.
                if (treadmillTest == TreadmillTest.Naughton)
                {
                    if (pupilGender.ToLower() == "m")
                        return 8.33 + (2.94 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                    if (pupilGender.ToLower() == "f")
                        return 8.05 + (2.74 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                }
                // Also uses the Bruce equations unchanged.
                if (treadmillTest == TreadmillTest.Ellestad)
                {
                    if (pupilGender.ToLower() == "m")
                        return 8.33 + (2.94 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                    if (pupilGender.ToLower() == "f")
                        return 8.05 + (2.74 * (minutes + SecuryDivision(SecuryDivision(seconds * 100, 60), 100)));
                }
                // Builds an oxygen cost from speed and grade, then scales it by heart-rate
                // reserve: (fcMaxim − rest) / (effort − rest), using the first collected sample as
                // the effort rate.
                if (treadmillTest == TreadmillTest.RunOrWalk)
                {
                    if (stressTest.Phase == 1)
                    {
                        // Speed is multiplied by 1000 and divided by 60 before use, so 6 becomes
                        // 100. With an inclination of 5, phase 1 gives 3.5 + 100 × 0.1 + 0.05 ×
                        // (100 × 1.8) = 22.5, before the heart-rate scaling.
                        double lastCalc = (3.5 + SecuryDivision((Convert.ToDouble(stressTest.Speed) * 1000), 60) * 0.1
                                                    + SecuryDivision(Convert.ToDouble(stressTest.Inclination), 100)
                                                    * (SecuryDivision(Convert.ToDouble(stressTest.Speed) * 1000, 60) * 1.8));
                        decimal fcEffort = stressTest.DataCollect[0].FcEffort;

                        return SecuryDivision(fcMaxim - cardiorespiratory.FcRest, Convert.ToDouble(fcEffort) - cardiorespiratory.FcRest) * lastCalc;
                    }
                    // Phase 2 uses a larger speed coefficient and a smaller grade coefficient. A
                    // speed of 10 becomes 166.67, and with an inclination of 5 it gives 3.5 +
                    // 33.33 + 0.05 × 150 = 44.33, before scaling.
                    if (stressTest.Phase == 2)
                    {
                        double lastCalc = (3.5 + SecuryDivision((Convert.ToDouble(stressTest.Speed) * 1000), 60) * 0.2
                                                    + SecuryDivision(Convert.ToDouble(stressTest.Inclination), 100)
                                                    * (SecuryDivision(Convert.ToDouble(stressTest.Speed) * 1000, 60) * 0.9));

                        return SecuryDivision(fcMaxim - cardiorespiratory.FcRest, Convert.ToDouble(stressTest.DataCollect[0].FcEffort) - cardiorespiratory.FcRest) * lastCalc;
                    }
                }
                // The gender term is 1 for "m" and 0 otherwise, so unlike the Bruce branch every
                // gender value gets a result here. Speed is multiplied by 0.6214 before entering
                // the equation.
                if (treadmillTest == TreadmillTest.BriskWalking)
                {
                    double value = 0;

                    if (pupilGender.ToLower() == "m")
                        value = 1;
                    if (pupilGender.ToLower() == "f")
                        value = 0;


                    return 15.1 + 21.8 * (Convert.ToDouble(stressTest.Speed) * 0.6214)
                        - 0.327 * Convert.ToDouble(stressTest.DataCollect[0].FcEffort)
                        - 0.263 * (Convert.ToDouble(stressTest.Speed) * 0.6214 * years)
                        + 0.00504 * (Convert.ToDouble(stressTest.DataCollect[0].FcEffort) * years)
                        + 5.48 * value;
                }
            }

            #endregion

            #region Protocolo no campo/Prof Físico

            if (testModels == TestEffortsModels.FieldTest)
            {
                if (fieldTest == FieldTest.Walks3Km)
                {
                    double time;
                    time = SecuryDivision(3000, SecuryDivision(Convert.ToDouble(minutes) + SecuryDivision(Convert.ToDouble(seconds) * 100, 60), 100) * 60 / 1000);
                    return (0.35 * Math.Pow(time, 2) + 7.4);
                }
                // Gender enters as 1 for "m" and 0 otherwise. For example, a man of 40 weighing 80
                // who walks in 15:00 with an effort rate of 120 gets 132.853 − 13.52 − 15.52 −
                // 48.975 − 18.84 + 6.315 = 42.31.
                if (fieldTest == FieldTest.Rockport)
                {
                    double gender = 0;

                    if (pupilGender.ToLower() == "m")
                        gender = 1;
                    if (pupilGender.ToLower() == "f")
                        gender = 0;

                    return 132.853 - Convert.ToDouble(imcModel.Mass) * 0.169 - years * 0.388 - (Convert.ToDouble(minutes) + SecuryDivision(Convert.ToDouble(seconds), 60)) *
                                            3.265 - Convert.ToDouble(stressTest.DataCollect[0].FcEffort) * 0.157 + gender * 6.315;
                }
                // The constant is divided by the total time in seconds. For example, 10:00 is 600
                // s and gives 48.0. A time of 0:00 gives 0.
                if (fieldTest == FieldTest.Racing24Km)
                {
                    return SecuryDivision(28803.5, ((minutes * 60) + seconds));
                }
                // Linear in the recorded distance. For example, a distance of 2.8 gives 22.351 ×
                // 2.8 − 11.288 = 51.30.
                if (fieldTest == FieldTest.Cooper)
                {
                    return 22.351 * Convert.ToDouble(stressTest.Distance) - 11.288;
                }
                // The distance is divided by 15 before the coefficient. For example, 3000 gives
                // 200 and then 11.2 + 33.4 = 44.6.
                if (fieldTest == FieldTest.Balke)
                {
                    return 11.2 + 0.167 * SecuryDivision(Convert.ToDouble(stressTest.Distance), 15);
                }
                // Shorter times give higher values. For example, 5:00 is 300 s and gives (652.17 −
                // 300) / 6.762 = 52.08.
                if (fieldTest == FieldTest.ChildrenConditional)
                {
                    return SecuryDivision(652.17 - ((minutes * 60) + seconds), 6.762);
                }
                // Ages of 18 and under use the equation with an age term. For example, 15 at speed
                // 11 gives 31.025 + 35.618 − 48.72 + 25.344 = 43.27. Older ages use speed alone:
                // 12 gives −24.4 + 72 = 47.6.
                if (fieldTest == FieldTest.LegerAndLambert)
                {
                    if (years <= 18)
                    {
                        return 31.025 + (3.238 * Convert.ToDouble(stressTest.Speed)) - (3.248 * years) + 0.1536 * (years * Convert.ToDouble(stressTest.Speed));
                    }
                    if (years > 18)
                    {
                        return -24.4 + 6 * Convert.ToDouble(stressTest.Speed);
                    }
                }
            }

            #endregion

            #region Protocolo em bicicleta ergométrica

            if (testModels == TestEffortsModels.CycleErgometerTest)
            {
                // Both gender equations are computed, and one is returned after converting from
                // the /1000 scale back and dividing by mass. For example, a man of 40 weighing 80
                // after 10:00 has a load term of 300 and gets (3153 + 508 − 419.6 + 519) / 80 =
                // 47.0.
                if (cycleErgometerTest == CycleErgometerTest.Malek)
                {
                    double regex = 30 * minutes + SecuryDivision(seconds, 60) * 30;
                    double calcMan = SecuryDivision(10.51 * regex + 6.35 * Convert.ToDouble(imcModel.Mass) - 10.49 * years + 519, 1000);
                    double calcWoman = SecuryDivision(9.39 * regex + 7.7 * Convert.ToDouble(imcModel.Mass) - 5.88 * years + 136.7, 1000);

                    if (pupilGender.ToLower() == "m")
                        return SecuryDivision(calcMan * 1000, Convert.ToDouble(imcModel.Mass));
                    if (pupilGender.ToLower() == "f")
                        return SecuryDivision(calcWoman * 1000, Convert.ToDouble(imcModel.Mass));
                }
                // The load rises by 25 for every three minutes, and the estimate is (load × 12 +
                // 300) / mass. For example, 9:00 gives a load of 75, so 1200 / 80 = 15.0. A mass
                // of 0 gives 0.
                if (cycleErgometerTest == CycleErgometerTest.Astrand)
                {
                    double calcMan = 25 * (SecuryDivision(Convert.ToDouble(minutes), 3) + SecuryDivision(Convert.ToDouble(seconds), 100) * 0.6);
                    return SecuryDivision(calcMan * 12 + 300, Convert.ToDouble(imcModel.Mass));
                }
                // Like the previous branch, but the load rises every two minutes. For example,
                // 10:00 gives 125, so (1500 + 300) / 80 = 22.5.
                if (cycleErgometerTest == CycleErgometerTest.Balke)
                {
                    double calcWoman = 25 * (SecuryDivision(Convert.ToDouble(minutes), 2) + SecuryDivision(Convert.ToDouble(seconds), 100) * 0.6);
                    return SecuryDivision(calcWoman * 12 + 300, Convert.ToDouble(imcModel.Mass));
                }
                // The two-minute step count is added to a starting load that depends on gender,
                // and any other gender keeps a load of 0. For example, a man at 10:00 has 5 steps
                // and a load of 225, so (2700 + 300) / 80 = 37.5.
                if (cycleErgometerTest == CycleErgometerTest.Mellerowicz)
                {
                    double calc = SecuryDivision(Convert.ToDouble(minutes), 2) + SecuryDivision(Convert.ToDouble(seconds), 100) * 0.6;
                    double calcMan = 0;

                    if (pupilGender.ToLower() == "m")
                        calcMan = 100 + 25 * calc;
                    if (pupilGender.ToLower() == "f")
                        calcMan = 2.5 + 25 * calc;

                    return SecuryDivision(calcMan * 12 + 300, Convert.ToDouble(imcModel.Mass));
                }
                // Dividing the seconds by 0.6 and then by 100 is seconds / 60, and one stage is
                // added to the minutes. For example, 8:30 gives 9.5 stages, a load of 154.85, and
                // (1858.2 + 300) / 80 = 26.98.
                if (cycleErgometerTest == CycleErgometerTest.Jones)
                {
                    double femaleCalc = 16.3 * (minutes + 1 + SecuryDivision(SecuryDivision(seconds, 0.6), 100));
                    return SecuryDivision(femaleCalc * 12 + 300, Convert.ToDouble(imcModel.Mass));
                }

                // Uses the same ratio and load term as the instance CalcVo2Max, but takes the
                // effort rate from the first sample only. An infinite intermediate result is reset
                // to 0 before the age correction.
                if (cycleErgometerTest == CycleErgometerTest.AstrandRyhming)
                {
                    double ret = SecuryDivision(fcMaxim - cardiorespiratory.FcRest, Convert.ToDouble(stressTest.DataCollect[0].FcEffort) - cardiorespiratory.FcRest) * (0.129 +
                                                                                        0.014 * Convert.ToDouble(stressTest.Potency));
                    if (Double.IsInfinity(ret))
                        ret = 0;

                    // From 25 on, the age factor is 1.212 − 0.009 × years. For example, 40 gives
                    // 0.852, so 2.621 × 0.852 × 1000 / 80 = 27.9. Younger ages skip the factor.
                    if (years >= 25)
                        return SecuryDivision(ret * (-0.009 * years + 1.212) * 1000, Convert.ToDouble(imcModel.Mass));
                    if (years < 25)
                        return SecuryDivision(ret * 1000, Convert.ToDouble(imcModel.Mass));
                }
                // Depends only on the first effort heart rate and mass. For example, 150 gives
                // (6.3 − 2.895) × 1000 / 80 = 42.56.
                if (cycleErgometerTest == CycleErgometerTest.Fox)
                {
                    return SecuryDivision((6.3 - 0.0193 * Convert.ToDouble(stressTest.DataCollect[0].FcEffort)) * 1000, Convert.ToDouble(imcModel.Mass));
                }
                if (cycleErgometerTest == CycleErgometerTest.Ymca)
                {
                    double wR = 0, wC = 0;

                    wR = 125;

                    // The workload is fixed at 175, so the load term is always 0.129 + 0.014 × 175
                    // = 2.579. The effort heart rate is the first collected sample.
                    wC = wR + 25 + 25;

                    double YmcaTeste = SecuryDivision(fcMaxim - cardiorespiratory.FcRest, Convert.ToDouble(stressTest.DataCollect[0].FcEffort) - cardiorespiratory.FcRest) * (0.129 + 0.014 * wC);

                    // Same age correction and conversion per kilogram as the Astrand–Ryhming
                    // branch above.
                    if (years >= 25)
                        return SecuryDivision(YmcaTeste * (-0.009 * years + 1.212) * 1000, Convert.ToDouble(imcModel.Mass));
                    else if (years < 25)
                        return SecuryDivision(YmcaTeste * 1000, Convert.ToDouble(imcModel.Mass));
                }
            }

            #endregion

            #region Protocolo em teste de degrau

            if (testModels == TestEffortsModels.TestBankStep)
            {
                // This protocol always yields 0 here.
                if (testBankStep == TestBankStep.NagleBalke)
                {
                    return 0;
                }
                // Uses the first effort heart rate only. For example, 150 gives 111.3 − 63 = 48.3
                // for a man and 65.81 − 27.71 = 38.1 for a woman.
                if (testBankStep == TestBankStep.McArdle)
                {
                    if (pupilGender.ToLower() == "m")
                        return 111.3 - 0.42 * Convert.ToDouble(stressTest.DataCollect[0].FcEffort);
                    if (pupilGender.ToLower() == "f")
                        return 65.81 - 0.1847 * Convert.ToDouble(stressTest.DataCollect[0].FcEffort);
                }
            }

            #endregion

            #region Protocolo sem exercícios (equações aplicadas sem exercicios)

            if (testModels == TestEffortsModels.TestWithoutExercise)
            {
                double gender = 0;
                // The three questionnaire answers enter as the sum of their enum values converted
                // to numbers. The gender term is 1 for "m" and 0 otherwise.
                double questions = Convert.ToDouble(firstQuestion) + Convert.ToDouble(secondQuestion) + Convert.ToDouble(thirdQuestion);

                if (pupilGender.ToLower() == "m")
                    gender = 1;
                if (pupilGender.ToLower() == "f")
                    gender = 0;

                // The chosen model specification decides whether the equation uses percentFat or
                // the stored BMI. Any other specification falls through to 0.
                if (testWithoutExercise == TestWithoutExercise.Jackson)
                {
                    if (modelSpecification == ModelSpecification.ModelForPercentFat)
                        return 50.513 + 1.589 * questions - 0.289 * years - 0.552 * percentFat + 5.863 * gender;
                    if (modelSpecification == ModelSpecification.ModelForImc)
                        return 56.363 + 1.921 * questions - 0.381 * years - 0.754 * Convert.ToDouble(imcModel.Imc) + 10.987 * gender;
                }
                // Practice level and smoking are used as their enum integers, together with
                // resting heart rate and percentFat.
                if (testWithoutExercise == TestWithoutExercise.Whaley)
                {
                    return 61.66 - 0.328 * years + 5.45 * gender + 1.832 * (int)levelOfPractice - 0.436 * percentFat - 0.143 * cardiorespiratory.FcRest - 0.446 * (int)smokeWhaley;
                }
                // Stature is divided by 100 and mass enters directly. Age appears both linearly
                // and squared.
                if (testWithoutExercise == TestWithoutExercise.Mathews)
                {
                    return 34.142 + 0.133 * years - 0.0050 * Math.Pow(years, 2) + 11.403 * gender + 1.465 * questions + 9.17 * SecuryDivision(Convert.ToDouble(imcModel.Stature), 100)
                        - 0.254 * Convert.ToDouble(imcModel.Mass);
                }
            }

            #endregion

            return 0;
        }

        /// <summary>
        /// Maximum heart rate by the chosen equation. For example, at 40 Karvonen and
        /// SealsAndTanaka give 180, Jones 184, SheffieldMuff 188.6 and SheffieldTrained 181.6. An
        /// unset equation gives 0, which then zeroes any heart-rate-reserve estimate that uses it.
        /// </summary>
        public static double FcMaxim(double years, CardiorespiratoryModel cardiorespiratory)
        {
            if (cardiorespiratory.EquationsFcMax == EquationsFcMax.Karvonen)
                return 220 - years;
            if (cardiorespiratory.EquationsFcMax == EquationsFcMax.Jones)
                return 210 - 0.65 * years;
            if (cardiorespiratory.EquationsFcMax == EquationsFcMax.SheffieldMuff)
                return 205 - 0.41 * years;
            if (cardiorespiratory.EquationsFcMax == EquationsFcMax.SheffieldTrained)
                return 198 - 0.41 * years;
            if (cardiorespiratory.EquationsFcMax == EquationsFcMax.SealsAndTanaka)
                return 208 - 0.7 * years;

            return 0;
        }

        /// <summary>
        /// Risk from waist-to-hip ratio by gender and age band. For example, a man of 35 with 0.92
        /// is "Alto". The bands assume a ratio rounded to two decimals, as GetRcq produces. Ages of
        /// 70 and over, and genders other than "m" or "f", return "".
        /// </summary>
        public static string EstimatedRiskCalc(double rcq, double years, string pupilGender)
        {
            if (pupilGender.ToLower() == "m")
            {
                if (years <= 29.9)
                {
                    if (rcq >= 0.94) return "Muito Alto";
                    if (rcq >= 0.89 && rcq <= 0.93) return "Alto";
                    if (rcq >= 0.83 && rcq <= 0.88) return "Moderado";
                    if (rcq <= 0.829) return "Baixo";
                }
                if (years >= 30 && years <= 39.9)
                {
                    if (rcq >= 0.96) return "Muito Alto";
                    if (rcq >= 0.90 && rcq <= 0.95) return "Alto";
                    if (rcq >= 0.84 && rcq <= 0.89) return "Moderado";
                    if (rcq <= 0.839) return "Baixo";
                }
                if (years >= 40 && years <= 49.9)
                {
                    if (rcq >= 1) return "Muito Alto";
                    if (rcq >= 0.96 && rcq <= 0.99) return "Alto";
                    if (rcq >= 0.88 && rcq <= 0.95) return "Moderado";
                    if (rcq <= 0.879) return "Baixo";
                }
                if (years >= 50 && years <= 59.9)
                {
                    if (rcq >= 1.02) return "Muito Alto";
                    if (rcq >= 0.97 && rcq <= 1.01) return "Alto";
                    if (rcq >= 0.90 && rcq <= 0.96) return "Moderado";
                    if (rcq <= 0.899) return "Baixo";
                }
                if (years >= 60 && years <= 69.9)
                {
                    if (rcq >= 1.03) return "Muito Alto";
                    if (rcq >= 0.99 && rcq <= 1.02) return "Alto";
                    if (rcq >= 0.91 && rcq <= 0.98) return "Moderado";
                    if (rcq <= 0.909) return "Baixo";
                }
            }
            if (pupilGender.ToLower() == "f")
            {
                if (years <= 29.9)
                {
                    if (rcq >= 0.82) return "Muito Alto";
                    if (rcq >= 0.78 && rcq <= 0.81) return "Alto";
                    if (rcq >= 0.71 && rcq <= 0.77) return "Moderado";
                    if (rcq <= 0.709) return "Baixo";
                }
                if (years >= 30 && years <= 39.9)
                {
                    if (rcq >= 0.84) return "Muito Alto";
                    if (rcq >= 0.79 && rcq <= 0.83) return "Alto";
                    if (rcq >= 0.72 && rcq <= 0.78) return "Moderado";
                    if (rcq <= 0.719) return "Baixo";
                }
                if (years >= 40 && years <= 49.9)
                {
                    if (rcq >= 0.87) return "Muito Alto";
                    if (rcq >= 0.80 && rcq <= 0.86) return "Alto";
                    if (rcq >= 0.73 && rcq <= 0.79) return "Moderado";
                    if (rcq <= 0.729) return "Baixo";
                }
                if (years >= 50 && years <= 59.9)
                {
                    if (rcq >= 0.88) return "Muito Alto";
                    if (rcq >= 0.82 && rcq <= 0.87) return "Alto";
                    if (rcq >= 0.74 && rcq <= 0.81) return "Moderado";
                    if (rcq <= 0.739) return "Baixo";
                }
                if (years >= 60 && years <= 69.9)
                {
                    if (rcq >= 0.90) return "Muito Alto";
                    if (rcq >= 0.84 && rcq <= 0.89) return "Alto";
                    if (rcq >= 0.76 && rcq <= 0.83) return "Moderado";
                    if (rcq <= 0.759) return "Baixo";
                }
            }

            return "";
        }

        /// <summary>
        /// Excess over ideal weight. The result is negative when the person weighs less than the
        /// ideal.
        /// </summary>
        public static double Overweight(ImcModel imcModel, double idealBodyWeight)
        {
            return Convert.ToDouble(imcModel.Mass) - idealBodyWeight;
        }

        /// <summary>
        /// With ImcIdeal, the ideal weight is 22 × (stature / 100)²; for example, 175 gives 67.38.
        /// Otherwise it is lean mass plus the ideal fat share of current mass. For example, lean
        /// 64, mass 80 and 15.9% give 64 + 12.72 = 76.72.
        /// </summary>
        public static double CalcIdealBodyWeight(ProtocolModel protocol, double leanMass, ImcModel imcModel, double percentFatIdeal)
        {
            if (protocol.IdealWeightBased == IdealWeightBased.ImcIdeal)
                return 22 * Math.Pow(SecuryDivision(Convert.ToDouble(imcModel.Stature), 100), 2);
            return leanMass + SecuryDivision(Convert.ToDouble(imcModel.Mass) * percentFatIdeal, 100);
        }

        /// <summary>
        /// PercentFatObjectified returns the stored target directly. Other bases use the age and
        /// gender table. For example, a man of 35 gets 19 and a woman of 25 gets 22.1. A gender
        /// other than "m" or "f" gives 0.
        /// </summary>
        public static double CalcPercentFatIdeal(string pupilGender, double years, ProtocolModel protocol)
        {
            if (protocol.IdealWeightBased == IdealWeightBased.PercentFatObjectified)
                return Convert.ToDouble(protocol.IdealWeightBasedValue);

            if (pupilGender.ToLower() == "m")
            {
                if (years <= 19.9) return 15.0;
                if (years >= 20 && years <= 29.9) return (double)15.9;
                if (years >= 30 && years <= 39.9) return 19;
                if (years >= 40 && years <= 49.9) return (double)21.1;
                if (years >= 50 && years <= 59.9) return (double)22.7;
                if (years >= 60) return 23.5;
            }
            else if (pupilGender.ToLower() == "f")
            {
                if (years <= 19.9) return 20.0;
                if (years >= 20 && years <= 29.9) return 22.1;
                if (years >= 30 && years <= 39.9) return (double)23.1;
                if (years >= 40 && years <= 49.9) return (double)26.4;
                if (years >= 50 && years <= 59.9) return 30.1;
                if (years >= 60) return (double)30.9;
            }
            return 0;
        }

        /// <summary>
        /// Squares the corrected calf circumference, rounded to two decimals, for use in GetMuscle.
        /// </summary>
        public static double CalfCircumferenceCorrected(double calfCircumferenceCorrectedCm)
        {
            return Math.Round(Math.Pow(calfCircumferenceCorrectedCm, 2), 2);
        }

        /// <summary>
        /// Subtracts the calf skinfold × π / 10 from the average calf circumference. For example,
        /// 38 with 10 gives 38 − 3.14 = 34.86.
        /// </summary>
        public static double CalfCircumferenceCorrectedCm(DoublePartsModel circumferences, SkinfoldsModel skinfold)
        {
            return Math.Round(Convert.ToDouble(circumferences.CalfCircumference.Average) - (SecuryDivision(Math.PI, 10) *
                                                            Convert.ToDouble(skinfold.CalfSkinfold)), 2);
        }

        public static double ThighCircumferenceCorrected(double thighCircumferenceCorrectedCm)
        {
            return Math.Round(Math.Pow(thighCircumferenceCorrectedCm, 2), 2);
        }

        /// <summary>
        /// Same correction for the thigh. For example, 55 with 20 gives 55 − 6.28 = 48.72.
        /// </summary>
        public static double ThighCircumferenceCorrectedCm(DoublePartsModel circumferences, SkinfoldsModel skinfold)
        {
            return Math.Round(Convert.ToDouble(circumferences.ThighCircumference.Average) - (SecuryDivision(Math.PI, 10) *
                                                            Convert.ToDouble(skinfold.ThighSkinfold)), 2);
        }

        public static double ArmCircumferenceCorrected(double armCircumferenceCorrectedCm)
        {
            return Math.Round(Math.Pow(armCircumferenceCorrectedCm, 2), 2);
        }

        /// <summary>
        /// Same correction for the arm, using the triceps skinfold. For example, 32 with 12 gives
        /// 28.23.
        /// </summary>
        public static double ArmCircumferenceCorrectedCm(DoublePartsModel circumferences, SkinfoldsModel skinfold)
        {
            return Math.Round(Convert.ToDouble(circumferences.ArmCircumference.Average) - (SecuryDivision(Math.PI, 10) *
                                                        Convert.ToDouble(skinfold.Triceps)), 2);
        }

        /// <summary>
        /// Relacao Cintura/Quadril
        /// </summary>
        public static double GetRcq(SimplePartsModel diameter)
        {
            // For example, a waist of 85 over a hip of 100 gives 0.85. A hip of 0 gives 0.
            return Math.Round(SecuryDivision(Convert.ToDouble(diameter.Waist), Convert.ToDouble(diameter.Hip)), 2);
        }

        /// <summary>
        /// For example, 30.77 of 80 gives 38.46. A mass of 0 gives 0.
        /// </summary>
        public static double GetPercentMuscle(double muscle, ImcModel imc)
        {
            return Math.Round(SecuryDivision(muscle * 100, Convert.ToDouble(imc.Mass)), 2);
        }

        /// <summary>
        /// Regression on the three squared corrected circumferences, scaled by stature in metres,
        /// with an age term and a race offset. Men get an extra 2.4. A gender other than "m" or "f"
        /// returns 0.
        /// </summary>
        public static double GetMuscle(AnthropometryGroupModel generalData, string pupilGender, ImcModel imc,
                                        double armCircumferenceCorrected, double thighCircumferenceCorrected,
                                        double calfCircumferenceCorrected, double years)
        {
            double bodyOrigin = 0;

            // White adds nothing, Asian subtracts 2 and Black adds 1.1. Any other race value also
            // adds 0.
            if (generalData.Protocol.Race == Race.White)
                bodyOrigin = 0;
            else if (generalData.Protocol.Race == Race.Asian)
                bodyOrigin = -2;
            else if (generalData.Protocol.Race == Race.Black)
                bodyOrigin = 1.1;

            double musculo = 0;

            if (pupilGender.ToLower() == "m")
                musculo = SecuryDivision(Convert.ToDouble(imc.Stature), 100) * (0.00744 * armCircumferenceCorrected + 0.00088 * thighCircumferenceCorrected +
                        0.00441 * calfCircumferenceCorrected) + 2.4 - 0.048 * years + (bodyOrigin + 7.8);
            else if (pupilGender.ToLower() == "f")
                musculo = SecuryDivision(Convert.ToDouble(imc.Stature), 100) * (0.00744 * armCircumferenceCorrected + 0.00088 * thighCircumferenceCorrected +
                        0.00441 * calfCircumferenceCorrected) - 0.048 * years + (bodyOrigin + 7.8);

            return Math.Round(musculo, 2);
        }

        /// <summary>
        /// For example, mass 80 at 80% lean gives 64.
        /// </summary>
        public static double GetLeanMass(ImcModel imc, double percentLeanMass)
        {
            return Math.Round(SecuryDivision(Convert.ToDouble(imc.Mass) * percentLeanMass, 100), 2);
        }

        /// <summary>
        /// For example, 20% fat gives 80.
        /// </summary>
        public static double GetPercentLeanMass(double percentFat)
        {
            return Math.Round(100 - percentFat, 2);
        }

        /// <summary>
        /// For example, mass 80 at 20% gives 16.
        /// </summary>
        public static double GetFatMass(ImcModel imc, double percentFat)
        {
            return Math.Round(SecuryDivision(Convert.ToDouble(imc.Mass) * percentFat, 100), 2);
        }

        /// <summary>
        /// The Weltman density choices are handled first and bypass the density argument. Otherwise
        /// the classification selects which race or age enum on the protocol picks the conversion.
        /// Unmatched combinations give 0. The result is rounded to two decimals.
        /// </summary>
        public static double GetPercentFat(Classification classification, AnthropometryGroupModel generalData, string pupilGender, BodyDensity u40, double bodyDensity,
                                            SkinfoldsModel skinfold, SimplePartsModel diameter, ImcModel imc, PhysicalAssessmentModel model)
        {
            double value = 0;

            if (u40 == BodyDensity.Weltman1988Man0D)
            {
                value = PercentFatWeltman1988Man0D(u40, model.AnthropometryGroup);
            }
            else if (u40 == BodyDensity.Weltman1988Woman0D)
            {
                value = PercentFatWeltman1988Woman0D(u40, model.AnthropometryGroup);
            }
            else if (classification == Classification.Adults)
            {
                // The adult enum values map onto the same conversion methods that the youth branch
                // below uses, in the same order.
                PercentOfFatPerAgeRaceAdults race = generalData.Protocol.PercentOfFatPerAgeRaceAdults;
                if (race == PercentOfFatPerAgeRaceAdults.Siri)
                    value = White712(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceAdults.Brozek)
                    value = White1316(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceAdults.Black)
                    value = White1719(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceAdults.Asian1848)
                    value = SlaughterTo35(pupilGender, classification, bodyDensity, skinfold);
                else if (race == PercentOfFatPerAgeRaceAdults.Asian6178)
                    value = SlaughterMore36(pupilGender, classification, bodyDensity, skinfold);
                else if (race == PercentOfFatPerAgeRaceAdults.Weltman)
                    value = SlaughterBlackMore36(pupilGender, classification, bodyDensity, diameter, imc, skinfold);
            }
            else if (classification == Classification.YouthAndAdolescents)
            {
                PercentOfFatPerAgeRaceYouth race = generalData.Protocol.PercentOfFatPerAgeRaceYouth;
                if (race == PercentOfFatPerAgeRaceYouth.White712)
                    value = White712(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceYouth.White1316)
                    value = White1316(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceYouth.White1719)
                    value = White1719(pupilGender, classification, bodyDensity);
                else if (race == PercentOfFatPerAgeRaceYouth.SlaughterTo35)
                    value = SlaughterTo35(pupilGender, classification, bodyDensity, skinfold);
                else if (race == PercentOfFatPerAgeRaceYouth.SlaughterMore36)
                    value = SlaughterMore36(pupilGender, classification, bodyDensity, skinfold);
                else if (race == PercentOfFatPerAgeRaceYouth.SlaughterBlackMore36)
                    value = SlaughterBlackMore36(pupilGender, classification, bodyDensity, diameter, imc, skinfold);
            }

            return Math.Round(value, 2);
        }

        /// <summary>
        /// Each BodyDensity value selects one density equation, and several of them convert between
        /// decimal and double. An unmatched value leaves the density at 0.
        /// </summary>
        public static double GetBodyDensity(BodyDensity u40, string pupilGender, SkinfoldsModel skinfold,
                                            decimal years, SimplePartsModel diameter, PhysicalAssessmentModel model)
        {
            double value = 0;

            if (u40 == BodyDensity.JACKSON_AND_POLLOCK_SEVEN_FOLDS)
                value = (double)Jackson1978Man7D(pupilGender, u40, skinfold, years, diameter);

            else if (u40 == BodyDensity.JACKSON_AND_POLLOCK_TEN_FOLDS)
                value = (double)JacksonPollockWard1980Woman7D(pupilGender, u40, skinfold, years, diameter);

            else if (u40 == BodyDensity.JACKSON_AND_POLLOCK_FIVE_FOLDS)
                value = (double)PollockWard1980Man3D(pupilGender, skinfold, years, diameter);

            else if (u40 == BodyDensity.JACKSON_POLLOCK_AND_WARD_THREE_FOLDS)
                value = (double)PollockWard1980Woman3D(pupilGender, skinfold, years, diameter);

            else if (u40 == BodyDensity.SLAUGHTER_THREE_FOLDS)
                value = Guedes1995Man3D(pupilGender, u40, skinfold, diameter);

            else if (u40 == BodyDensity.JACKSON_AND_POLLOCK_THREE_FOLDS)
                value = Guedes1995Woman3D(pupilGender, u40, skinfold, diameter);

            else if (u40 == BodyDensity.PETROSKI_FOUR_FOLDS)
                value = (double)Petroski1995Man4D(pupilGender, skinfold, years, model.AnthropometryGroup.Imc);

            else if (u40 == BodyDensity.JACKSON_AND_POLLOCK_FOURTEEN_FOLDS)
                value = (double)Petroski1995Woman4D(pupilGender, skinfold, years, model.AnthropometryGroup.Imc);

            else if (u40 == BodyDensity.POLLOCK_AND_SCHILD_FOUR_FOLDS)
                value = JacksonPollock1980ManAtletic7D(pupilGender, u40, skinfold, (double)years);

            else if (u40 == BodyDensity.POLLOCK_AND_SCHILD_THREE_FOLDS)
                value = JacksonPollock1980WomanAtletic4D(pupilGender, u40, skinfold, (double)years);

            else if (u40 == BodyDensity.GUEDES_THREE_FOLDS)
                value = Guedes1985Woman7D(pupilGender, u40, skinfold);

            else if (u40 == BodyDensity.GUEDES_TWO_FOLDS)
                value = Guedes1985Man7D(pupilGender, u40, skinfold);

            else if (u40 == BodyDensity.DURNIN_AND_WOMERSLEY_FOUR_FOLDS)
                value = (double)DurninWomersleyMan(pupilGender, skinfold, years);

            else if (u40 == BodyDensity.DURNIN_AND_WOMERSLEY_EIGHT_FOLDS)
                value = (double)DurninWomersleyWoman(pupilGender, skinfold, years);

            return value;
        }

        /// <summary>
        /// DURNIN AND WOMERSLEY
        /// </summary>
        public static decimal DurninWomersleyMan(string pupilGender, SkinfoldsModel skinfold, decimal years)
        {

            // Four-fold sum with age-band coefficients: density = A − B × log10(sum). For example,
            // a man of 25 with a sum of 40 gets 1.1631 − 0.0632 × 1.602 = 1.0619. A sum of 0
            // returns 0 instead of taking the log of zero.
            decimal sum = skinfold.Biceps + skinfold.Suprailiac + skinfold.Triceps + skinfold.Subscapularis;
            double A = 0;
            double B = 0;

            if (sum == 0) return 0;

            if (years < 17)
            {
                A = 1.1533;
                B = 0.0643;
            }
            else if (years >= 17 && years < 20)
            {
                 A = 1.1620;
                 B = 0.0630;
            }
            else if (years >= 20 && years < 30)
            {
                 A = 1.1631;
                 B = 0.0632;
            }
            else if (years >= 30 && years < 40)
            {
                 A = 1.1422;
                 B = 0.0544;
            }
            else if (years >= 40 && years < 50)
            {
                 A = 1.1620;
                 B = 0.0700;
            }
            else if (years >= 50)
            {
                 A = 1.1715;
                 B = 0.0779;
            }

            return (decimal) (A - (B * Math.Log10((double)sum)));
        }

        /// <summary>
        /// DURNIN AND WOMERSLEY
        /// </summary>
        public static decimal DurninWomersleyWoman(string pupilGender, SkinfoldsModel skinfold, decimal years)
        {
            // Same form as DurninWomersleyMan, with different coefficients for each age band. A
            // sum of 0 returns 0.
            decimal sum = skinfold.Biceps + skinfold.Suprailiac + skinfold.Triceps + skinfold.Subscapularis;
            double A = 0;
            double B = 0;

            if (sum == 0) return 0;

            if (years < 17)
            {
                A = 1.1369;
                B = 0.0598;
            }
            else if (years >= 17 && years < 20)
            {
                 A = 1.1549;
                 B = 0.0678;
            }
            else if (years >= 20 && years < 30)
            {
                 A = 1.1599;
                 B = 0.0717;
            }
            else if (years >= 30 && years < 40)
            {
                 A = 1.1423;
                 B = 0.0632;
            }
            else if (years >= 40 && years < 50)
            {
                 A = 1.1333;
                 B = 0.0612;
            }
            else if (years >= 50)
            {
                 A = 1.1339;
                 B = 0.0645;
            }

            return (decimal)(A - (B * Math.Log10((double)sum)));
        }

        public static double PetroskiOld(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, double years)
        {
            // Returns the quadratic four-fold value only for "m" with PETROSKI_FOUR_FOLDS, and the
            // logarithmic one only for "f" with the same choice. Any other combination gives 0.
            if (pupilGender.ToLower() == "m" && u40 == BodyDensity.PETROSKI_FOUR_FOLDS)
                return (1.1076863 - 0.00081201 *
                       Convert.ToDouble(skinfold.Subscapularis + skinfold.Triceps + skinfold.Suprailiac + skinfold.CalfSkinfold) +
                       0.00000212 * Math.Pow(
                       Convert.ToDouble(skinfold.Subscapularis + skinfold.Triceps + skinfold.Suprailiac + skinfold.CalfSkinfold),
                       2) - (0.00041761 * years));
            if (pupilGender.ToLower() == "f" && u40 == BodyDensity.PETROSKI_FOUR_FOLDS)
                return (1.1954713 - 0.07513507 *
                       Math.Log10(Convert.ToDouble(skinfold.Axillary + skinfold.Suprailiac + skinfold.ThighSkinfold + skinfold.CalfSkinfold))
                       - (0.00041072 * years));
            return 0;
        }

        /// <summary>
        /// GUEDES OLD
        /// </summary>
        public static double GuedesOld(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, SimplePartsModel diameter)
        {
            // Returns a value only for the SLAUGHTER_THREE_FOLDS choice with "m" or "f". Any other
            // combination gives 0.
            if (pupilGender.ToLower() == "m" && u40 == BodyDensity.SLAUGHTER_THREE_FOLDS)
            {
                decimal skinfolds = skinfold.Triceps + skinfold.Suprailiac + skinfold.Abdominal;
                return (1.1714 - 0.0671 * Math.Log10(Convert.ToDouble(skinfolds)));
            }
            if (pupilGender.ToLower() == "f" && u40 == BodyDensity.SLAUGHTER_THREE_FOLDS)
                return (1.1443913 - 0.0006528 * Convert.ToDouble(skinfold.Triceps + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.Suprailiac) + 0.0000014 *
                        Math.Pow(Convert.ToDouble(skinfold.Triceps + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.Suprailiac), 2)
                    - 0.0006053 * Convert.ToDouble(diameter.Hip));
            return 0;
        }

        /// <summary>
        /// GUEDES 1995 MAN
        /// </summary>
        public static double Guedes1995Man3D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, SimplePartsModel diameter)
        {
            // Logarithm of the triceps, suprailiac and abdominal sum. For example, a sum of 40
            // gives 1.1714 − 0.0671 × 1.602 = 1.0639.
            decimal skinfolds = skinfold.Triceps + skinfold.Suprailiac + skinfold.Abdominal;
            return (1.1714 - 0.0671 * Math.Log10(Convert.ToDouble(skinfolds)));
        }

        /// <summary>
        /// GUEDES 1995 WOMAN
        /// </summary>
        public static double Guedes1995Woman3D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, SimplePartsModel diameter)
        {
            // Logarithm of the thigh, suprailiac and subscapular sum. For example, a sum of 40
            // gives 1.1665 − 0.0706 × 1.602 = 1.0534.
            decimal skinfolds = skinfold.ThighSkinfold + skinfold.Suprailiac + skinfold.Subscapularis;
            return (1.1665 - 0.0706 * Math.Log10(Convert.ToDouble(skinfolds)));
        }

        public static double Guedes1985Man7D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold)
        {
            // Seven-fold sum under a logarithm. For example, a sum of 100 gives 1.22098 − 0.16428
            // = 1.0567.
            decimal skinfoldGuedes4D = skinfold.Triceps + skinfold.Suprailiac + skinfold.Axillary + skinfold.Subscapularis
                                     + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.ThighSkinfold;

            return 1.22098 - 0.08214 * Math.Log10(Convert.ToDouble(skinfoldGuedes4D));
        }

        public static double Guedes1985Woman7D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold)
        {
            decimal skinfoldGuedes4D = skinfold.Triceps + skinfold.Suprailiac + skinfold.Axillary + skinfold.Subscapularis
                                     + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.ThighSkinfold;

            return 1.19748 - 0.07419 * Math.Log10(Convert.ToDouble(skinfoldGuedes4D));
        }

        public static decimal PollockWard1980Man3D(string pupilGender, SkinfoldsModel skinfold, decimal years, SimplePartsModel diameter)
        {
            // Quadratic in the chest, triceps and subscapular sum, minus an age term. For example,
            // a sum of 50 at age 30 gives 1.1125 − 0.065625 + 0.01375 − 0.00732 = 1.0533.
            decimal skinfold3D = skinfold.PectoralChest + skinfold.Triceps + skinfold.Subscapularis;


            return 1.1125000250M
                   -
                    0.0013125M * skinfold3D
                   +
                    0.0000055M * skinfold3D * skinfold3D
                   -
                    0.000244M * years;
        }

        public static decimal Jackson1978Man7D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, decimal years, SimplePartsModel diameter)
        {
            // Quadratic in the seven-fold sum, computed in decimal. For example, a sum of 100 at
            // age 30 gives 1.112 − 0.043499 + 0.0055 − 0.0086478 = 1.06535.
            decimal skinfoldJackson1978Man7D = skinfold.PectoralChest + skinfold.Axillary + skinfold.Subscapularis + skinfold.Triceps + skinfold.Suprailiac + skinfold.Abdominal + skinfold.ThighSkinfold;

            return 1.1120m
                   -
                    0.00043499m * skinfoldJackson1978Man7D
                   +
                    0.00000055m * skinfoldJackson1978Man7D * skinfoldJackson1978Man7D
                    -
                    0.00028826m * years;
        }

        public static decimal JacksonPollockWard1980Woman7D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, decimal years, SimplePartsModel diameter)
        {
            // Same seven folds and quadratic form as Jackson1978Man7D, with smaller constants. For
            // example, a sum of 100 at age 30 gives 1.097 − 0.046971 + 0.0056 − 0.0038484 =
            // 1.05178.
            decimal skinfoldPollockWard1980Woman4D = skinfold.PectoralChest + skinfold.Axillary + skinfold.Subscapularis + skinfold.Triceps + skinfold.Suprailiac + skinfold.Abdominal + skinfold.ThighSkinfold;

            return 1.0970m
                   -
                    0.00046971m * skinfoldPollockWard1980Woman4D
                   +
                    0.00000056m * skinfoldPollockWard1980Woman4D * skinfoldPollockWard1980Woman4D
                    -
                    0.00012828m * years;

        }

        public static decimal PollockWard1980Woman3D(string pupilGender, SkinfoldsModel skinfold, decimal years, SimplePartsModel diameter)
        {
            // Quadratic in the triceps, thigh and suprailiac sum. For example, a sum of 60 at age
            // 30 gives 1.0995 − 0.059574 + 0.00828 − 0.004176 = 1.04402.
            decimal skinfoldPollockWard1980Woman3D = skinfold.Triceps + skinfold.ThighSkinfold + skinfold.Suprailiac;

            return 1.0994921000m
                   -
                    0.0009929000m * skinfoldPollockWard1980Woman3D
                   +
                    0.0000023000m * skinfoldPollockWard1980Woman3D * skinfoldPollockWard1980Woman3D
                    -
                    0.0001392000m * years;
        }

        public static decimal PollockOld(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, double years, SimplePartsModel diameter)
        {
            // Gives the three-fold quadratic only for "m" with JACKSON_AND_POLLOCK_FIVE_FOLDS. The
            // "f" branch also uses the hip diameter. Other combinations give 0.
            if (pupilGender.ToLower() == "m" && u40 == BodyDensity.JACKSON_AND_POLLOCK_FIVE_FOLDS)
                return (decimal)(1.11250025 - 0.0013125 *
                       Convert.ToDouble(skinfold.PectoralChest + skinfold.Triceps + skinfold.Subscapularis) +
                       0.0000055 * Math.Pow(
                       Convert.ToDouble(skinfold.PectoralChest + skinfold.Triceps + skinfold.Subscapularis),
                       2) - (0.000244 * years));
            if (pupilGender.ToLower() == "f" && u40 == BodyDensity.JACKSON_AND_POLLOCK_FIVE_FOLDS)
                return (decimal)(1.1443913 - 0.0006528 * Convert.ToDouble(skinfold.Triceps + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.Suprailiac) + 0.0000014 *
                        Math.Pow(Convert.ToDouble(skinfold.Triceps + skinfold.Abdominal + skinfold.CalfSkinfold + skinfold.Suprailiac), 2) -
                        0.0006053 * Convert.ToDouble(diameter.Hip));
            return 0;
        }

        public static decimal Petroski1995Man4D(string pupilGender, SkinfoldsModel skinfold, decimal years, ImcModel imcModel)
        {
            // Quadratic in the subscapular, triceps, suprailiac and calf sum. For example, a sum
            // of 50 at age 30 gives 1.1076863 − 0.0406005 + 0.0053 − 0.0125283 = 1.05986.
            decimal skinfolds = skinfold.Subscapularis + skinfold.Triceps + skinfold.Suprailiac + skinfold.CalfSkinfold;

            return 1.1076863m - (0.00081201m * skinfolds) + 0.00000212m * (skinfolds * skinfolds) - (0.00041761m * years);
        }

        public static decimal Petroski1995Woman4D(string pupilGender, SkinfoldsModel skinfold, decimal years, ImcModel imcModel)
        {
            decimal skinfolds = skinfold.Axillary + skinfold.Suprailiac + skinfold.ThighSkinfold + skinfold.CalfSkinfold;

            // Guards the logarithm below: a zero sum would have no logarithm, so the density is 0
            // instead.
            if (skinfolds == 0)
                return 0;

            return 1.19547130m - (0.07513507m * (decimal)Math.Log10((double)skinfolds)) - (0.00041072m * years);
        }

        public static double JacksonPollock1980WomanAtletic4D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, double years)
        {
            // Quadratic in the triceps, suprailiac, abdominal and thigh sum, computed in double,
            // with a small age term.
            decimal skinfoldJackson1978Man4D = skinfold.Triceps + skinfold.Suprailiac + skinfold.Abdominal + skinfold.ThighSkinfold;

            return 1.0960950000 -
                   0.0006952 * Convert.ToDouble(skinfoldJackson1978Man4D) +
                   0.0000011 * Math.Pow(Convert.ToDouble(skinfoldJackson1978Man4D), 2) - (0.0000714 * years);
        }

        public static double JacksonPollock1980ManAtletic7D(string pupilGender, BodyDensity u40, SkinfoldsModel skinfold, double years)
        {
            // Same coefficients as Jackson1978Man7D for the sum terms, but the sum uses the calf
            // fold instead of the thigh, and the age coefficient differs.
            decimal skinfoldJackson1978Man4D = skinfold.Triceps + skinfold.Subscapularis + skinfold.PectoralChest + skinfold.Axillary + skinfold.Suprailiac + skinfold.Abdominal + skinfold.CalfSkinfold;

            return 1.11200000 -
                   0.00043499 * Convert.ToDouble(skinfoldJackson1978Man4D) +
                   0.00000055 * Math.Pow(Convert.ToDouble(skinfoldJackson1978Man4D), 2) - (0.00041072 *
                   years);
        }

        /// <summary>
        /// Gordura corporal
        /// </summary>
        public static double GetEndomorphy(SkinfoldsModel skinfold, ImcModel imc)
        {
            // The skinfold sum is scaled by 170.18 / stature in cm before the cubic is applied. A
            // stature of 0 makes the scale 0, giving −0.7182.
            double quantity = Convert.ToDouble((skinfold.Suprailiac + skinfold.Triceps + skinfold.Subscapularis)
                                                * Convert.ToDecimal(SecuryDivision(170.18, Convert.ToDouble(imc.Stature))));
            return Math.Round(0.1451 * quantity - 0.00068 * Math.Pow(quantity, 2) + 0.0000014 * Math.Pow(quantity, 3) - 0.7182, 2);
        }

        /// <summary>
        /// Musculo
        /// </summary>
        public static double GetMesomorphy(DoublePartsModel circumferences, SkinfoldsModel skinfold, SimplePartsModel diameter, ImcModel imc)
        {
            // Skinfolds are divided by 10 before being taken from the arm and calf circumferences.
            // The rating then combines the humerus and femur diameters with these corrected girths
            // and subtracts a stature term.
            double cbDouble = Convert.ToDouble(circumferences.ArmCircumference.Average) - SecuryDivision(Convert.ToDouble(skinfold.Triceps), 10);
            double cdDouble = Convert.ToDouble(circumferences.CalfCircumference.Average) - SecuryDivision(Convert.ToDouble(skinfold.CalfSkinfold), 10);

            return Math.Round(4.5 + 0.858 * Convert.ToDouble(diameter.Humerus) + 0.601 * Convert.ToDouble(diameter.Femur) +
                                    0.188 * cbDouble + 0.161 * cdDouble - 0.131 * Convert.ToDouble(imc.Stature), 2);
        }

        /// <summary>
        /// Magreza
        /// </summary>
        public static double GetEctomorphia(ImcModel imc)
        {
            // Stature divided by the cube root of mass. For example, 175 cm and 70 kg give 175 /
            // 4.121 = 42.46, which lands in the first band: 42.46 × 0.732 − 28.58 = 2.50. A mass
            // of 0 makes the ratio 0, which returns 0.1.
            double br = SecuryDivision(Convert.ToDouble(imc.Stature), Math.Pow(Convert.ToDouble(imc.Mass), 0.3333333333333333)); //Raiz cubica do peso em kg

            double ectomorfy = br * 0.732 - 28.58;
            double ectomorfy2 = br * 0.463 - 17.63;

            if (br >= 40.75)
                return Math.Round(ectomorfy, 2);
            if (br >= 38.25)
                return Math.Round(ectomorfy2, 2);
            if (br < 38.25)
                return 0.1;

            // Reached only when the ratio is NaN, for example with a negative mass, since NaN
            // fails every comparison above.
            return 0;
        }

        /// <summary>
        /// Slaughter black pessoas pretas, mais de 36 anos
        /// </summary>
        public static double SlaughterBlackMore36(string pupilGender, Classification classification, double bodyDensity,
                                                SimplePartsModel diameter,
                                                ImcModel imc,
                                                SkinfoldsModel skinfold)
        {
            // For adult men this ignores density and uses abdomen and mass, the same equation as
            // PercentFatWeltman1988Man0D. Youth men use the triceps and subscapular sum, and both
            // female cases convert density.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (0.31457 * Convert.ToDouble(diameter.Abdomen) - 0.10969 * Convert.ToDouble(imc.Mass) + 10.83360);

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(5.26, bodyDensity) - 4.83) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (0.78300 * Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis) + 1.60000);

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.26, bodyDensity) - 4.83) * 100;

            return 0;
        }

        /// <summary>
        /// Slaughter asiaticos, mais de 36 anos
        /// </summary>
        public static double SlaughterMore36(string pupilGender, Classification classification, double bodyDensity, SkinfoldsModel skinfold)
        {
            // Adult cases convert density with (a / density − b) × 100. Youth cases use the
            // triceps and subscapular sum instead.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (SecuryDivision(4.87, bodyDensity) - 4.41) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(4.95, bodyDensity) - 4.50) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (1.21000 * Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis) -
                        0.00800 * Math.Pow(Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis), 2) - 6.80000);

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return (0.54600 * Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis) + 9.70000);

            return 0;
        }

        /// <summary>
        /// Slaughter, menos de 35 anos!
        /// </summary>
        public static double SlaughterTo35(string pupilGender, Classification classification, double bodyDensity, SkinfoldsModel skinfold)
        {
            // Adult cases convert density. Youth cases are quadratics in the triceps and
            // subscapular sum. For example, a boy with a sum of 20 gets 24.2 − 3.2 − 5.5 = 15.5.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (SecuryDivision(4.97, bodyDensity) - 4.52) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(4.76, bodyDensity) - 4.28) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (1.21 * Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis) - 0.008 *
                        Math.Pow(Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis), 2) - 5.5);

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return 1.330 * Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis) - 0.013
                       * Math.Pow(Convert.ToDouble(skinfold.Triceps + skinfold.Subscapularis), 2) - 2.5;
            return 0;
        }

        /// <summary>
        /// Siri de 19 a 22 anos
        /// </summary>
        public static double White1719(string pupilGender, Classification classification, double bodyDensity)
        {
            // Density to percent fat as (a / density − b) × 100, with constants chosen by gender
            // and classification. A density of 0 leaves −b × 100. Other combinations give 0.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (SecuryDivision(4.37, bodyDensity) - 3.93) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(4.85, bodyDensity) - 4.39) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(4.99, bodyDensity) - 4.55) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.05, bodyDensity) - 4.62) * 100;

            return 0;
        }

        /// <summary>
        /// Brozek de 13 a 16 anos
        /// </summary>
        public static double White1316(string pupilGender, Classification classification, double bodyDensity)
        {
            // Adult men and women share constants. For example, a density of 1.05 gives (4.352 −
            // 4.142) × 100 = 21.04.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (SecuryDivision(4.57, bodyDensity) - 4.142) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(4.57, bodyDensity) - 4.142) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.07, bodyDensity) - 4.64) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.10, bodyDensity) - 4.66) * 100;

            return 0;
        }

        /// <summary>
        /// Siri de 7/12 anos
        /// </summary>
        public static double White712(string pupilGender, Classification classification, double bodyDensity)
        {
            // Same form as the other density conversions. For example, an adult with density 1.06
            // gets (4.6698 − 4.50) × 100 = 16.98.
            if (pupilGender.ToLower() == "m" && classification == Classification.Adults)
                return (SecuryDivision(4.95, bodyDensity) - 4.50) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.Adults)
                return (SecuryDivision(4.95, bodyDensity) - 4.50) * 100;

            if (pupilGender.ToLower() == "m" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.30, bodyDensity) - 4.89) * 100;

            if (pupilGender.ToLower() == "f" && classification == Classification.YouthAndAdolescents)
                return (SecuryDivision(5.35, bodyDensity) - 4.95) * 100;

            return 0;
        }

        /// <summary>
        /// Percent fat straight from abdomen and mass, with no density. For example, abdomen 90 and
        /// mass 80 give 28.31 − 8.775 + 10.834 = 30.37.
        /// </summary>
        public static double PercentFatWeltman1988Man0D(BodyDensity u40, AnthropometryGroupModel anthropometryGroup)
        {
            return (double)(0.31457M *
                             anthropometryGroup.SimpleParts.Abdomen -
                             0.10969M *
                             anthropometryGroup.Imc.Mass + 10.83360M);
        }

        /// <summary>
        /// Uses abdomen, stature and mass. For example, 90, 165 and 65 give 9.969 − 29.149 + 9.330
        /// + 51.033 = 41.18.
        /// </summary>
        public static double PercentFatWeltman1988Woman0D(BodyDensity u40, AnthropometryGroupModel anthropometryGroup)
        {
            return (double)(0.11077M *
                            anthropometryGroup.SimpleParts.Abdomen -
                            0.17666M *
                            anthropometryGroup.Imc.Stature +
                            0.14354M *
                            anthropometryGroup.Imc.Mass
                            + 51.033010M);
        }

        #endregion

        /// <summary>
        /// Rounded to two decimals by GetPercentFat; it is the input from which fat, lean and
        /// muscle mass are derived.
        /// </summary>
        public double PercentFat { get; set; }
        public double RegionHeadNeck { get; set; }

        public double RegionOfDorsalColumnLumbar { get; set; }

        public double RegionOfLowerLimbs { get; set; }

        public double RegionOfTheAbdomenHip { get; set; }

        public double IndexTotalCorrection { get; set; }

        /// <summary>
        /// True only when all seven answers have a description. GetIndexCoronaryValue requires this
        /// before it adds anything.
        /// </summary>
        public static bool IsValidIndexCoronary(IndexCoronaryModel indexCoronaryModel)
        {
            if (indexCoronaryModel.BloodPressure.Description == null)
                return false;
            if (indexCoronaryModel.Cholesterol.Description == null)
                return false;
            if (indexCoronaryModel.ExerciseAndUsual.Description == null)
                return false;
            if (indexCoronaryModel.FamilyHistory.Description == null)
                return false;
            if (indexCoronaryModel.Gender.Description == null)
                return false;
            if (indexCoronaryModel.Smoke.Description == null)
                return false;
            if (indexCoronaryModel.Weight.Description == null)
                return false;

            return true;
        }

        /// <summary>
        /// True when at least one of the seven answers has a description, so a partly filled
        /// questionnaire passes this check while still failing IsValidIndexCoronary.
        /// </summary>
        public static bool HasValidItensOnIndexCoronoray(IndexCoronaryModel indexCoronaryModel)
        {
            if (indexCoronaryModel.BloodPressure.Description != null
                || indexCoronaryModel.Cholesterol.Description != null
                || indexCoronaryModel.ExerciseAndUsual.Description != null
                || indexCoronaryModel.FamilyHistory.Description != null
                || indexCoronaryModel.Gender.Description != null
                || indexCoronaryModel.Smoke.Description != null
                || indexCoronaryModel.Weight.Description != null)
                return true;

            return false;
        }

        /// <summary>
        /// Stature in cm is squared and divided by 10000 to get metres squared. For example, 80 kg
        /// at 175 cm gives 80 / 3.0625 = 26.12. A stature of 0 gives 0.
        /// </summary>
        public static decimal ImcCalc(Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup.ImcModel model)
        {
            return (decimal)PhysicalAssessmentCalc.SecuryDivision((double)model.Mass, Math.Pow((double)model.Stature, 2) / 10000);
        }

        public string BankWellsFlexibility { get; set; }

        public string AbdominalFlexibility { get; set; }

        public string ArmFlexionFlexibility { get; set; }

        #endregion
    }
}
