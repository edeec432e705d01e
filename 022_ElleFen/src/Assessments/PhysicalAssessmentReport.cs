/*
 * Builds the HTML of a physical assessment report by running Razor templates held in
 * ReportsContainer against an assessment model, and offers string helpers for building list and
 * item text. RenderAllReport loads the model by id, runs PhysicalAssessmentCalc over it once, then
 * passes that same model and calc to each section renderer and joins the results with <br/> tags.
 * Sections that need computed values receive a two-element object array of model and calc as their
 * template model. RenderIMC and RenderDicas take no input and return fixed explanatory HTML
 * tables.
 */
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Util;
using RazorEngine;

namespace ElleFen.Assessments
{
    public class PhysicalAssessmentReport
    {
        /// <summary>
        /// Only the model is passed as the template model here; the object result is used through
        /// string interpolation in RenderAllReport.
        /// </summary>
        public static object RenderGeneralData(PhysicalAssessmentModel model)
        {
            return Razor.Parse(ReportsContainer.GeneralDataReport, model);
        }

        public static object RenderAnamenese(PhysicalAssessmentModel model)
        {
            return Razor.Parse(ReportsContainer.AnamnesisReport, model);
        }

      
        /// <summary>
        /// Joins items as a spoken-style list: every item but the last two gets a trailing comma,
        /// the second-to-last gets " e ", and the last is appended bare. For ["a","b","c"] the
        /// first loop adds "a, ", the second adds "b e ", giving "a, b e c"; ["a","b"] gives "a e
        /// b", one item comes back unchanged, and an empty input returns "Não há".
        /// </summary>
        public static string MountSentence(IEnumerable<string> value)
        {
            // Materialised once so that Count and indexing below work on a single snapshot of the
            // sequence.
            var stringList = value.ToList();
            if (stringList.Count == 0)
            {
                return "Não há";
            }

            // i is declared outside both loops so the second loop resumes where the first stopped
            // and the final append reads the last index.
            var i = 0;
            var result = string.Empty;
            for(; i < stringList.Count - 2; i ++) {
                result += stringList[i] + ", "; 
            }
            for(; i < stringList.Count - 1; i ++) {
                result += stringList[i] + " e "; 
            }
            result += stringList[i];

            return result;
        }

        /// <summary>
        /// Model and calc travel in one object array, model first, and that is the order in which
        /// the template receives them.
        /// </summary>
        public static string RenderAnthropometry(PhysicalAssessmentModel physicalAssessmentModel, PhysicalAssessmentCalc calc)
        {
            return Razor.Parse(ReportsContainer.AnthropometryReport, new object[] { physicalAssessmentModel, calc });
        }

        public static object RenderIMC()
        {
            return $@"
               <table class =""styleTable"">
                        <tr>
                            <th class=""styleRowPrincipal"">
                                I.M.C (Índice de Massa Corporal): É a distribuição do seu peso corporal em relação
                                a sua altura. Resultados acima do valor de refeência consideram você como sobrepeso ou
                                obeso(a), favorecendo assim, em maior risco de desenvolver doenças crônico-degenerativas
                                (hipertensão arterial, diabetes, obesidade, problemas cardíacos e etc). Valores abaixo
                                da referência indicam que você está em déficit nutricional ou desnutrição severa, podendo
                                gerar problemas de saúde futuramente. Em indivíduos ativos, este índice deve ser
                                analisado com cautela. <br/>
                                <br/>
                                % GORDURA: Quantidade de gordura corporal que você possui em te

rmos percentuais ao seu
                                peso corporal. Resultados acima do valor de referência favorece ao aperecimento de
                                doenças crônico-degenerativas, facilitando a redução na perspectiva de vida. <br/>
                                <br/>
                                MASSA MAGRA: Retirando-se a gordura sub-cutânea o restante de seu corpo é composto por
                                massa magra (massa muscular, ossos, água, órgãos, gordura visceral e intramuscular).
                                Resultado abaixo de 80% para homens e 75% para mulheres do valor de referência indicam
                                dificuldades em reduzir gordura corporal bem como em condicionar o corpo fisicamente. <br/>
                                <br/>
                                MASSA MUSCULAR: Este tecido é responsável por uma boa manutenção da funcionalidade do corpo em atividades
                                do cotidiano e ao praticar sessões de exercício físico. Valores muito abaixo da referência indicam
                                perda da capacidade funcional, diminuição da força muscular e maior suscetibilidade á lesões (torções) e quedas.
                            </th>
                        </tr>
                    </table>
";
        }

        /// <summary>
        /// A resting heart rate of zero or less is treated as no cardiorespiratory data, so the
        /// whole section becomes an empty string instead of running the template.
        /// </summary>
        public static object RenderCardio(PhysicalAssessmentModel physicalAssessmentModel, PhysicalAssessmentCalc calc)
        {
            if (physicalAssessmentModel.CardiorespiratoryGroup.Cardiorespiratory.FcRest <= 0)
            {
                return "";
            }

            return Razor.Parse(ReportsContainer.CardiorespiratoryReport, new object[] { physicalAssessmentModel, calc });
        }

        public static string RenderPosturalAnalisys(PhysicalAssessmentModel physicalAssessmentModel, PhysicalAssessmentCalc calc)
        {
            return Razor.Parse(ReportsContainer.PosturalAssessmentReport, new object[] { physicalAssessmentModel, calc });
        }

        public static object RenderDicas()
        {
            return $@"

  <table class =""styleTable"">
                        <tr>
                            <th class=""styleRowPrincipal"">
                                Bons hábitos posturais resultam em uma boa aparência, menor risco de lesões e maior facilidade
                                para execução de alguns movimentos. Além de você procurar executar suas atividades diárias 
                                (levantar e puxar pesos, sentar de forma ""elegante e confortável"", dormir e caminhar ""corretamente""),
                                são de extrema importância a prática regular de exercícios de força/resistência e alongamento/flexibilidade
                                muscular. Geralmente, exercícios físicos leves/moderados bem orientados, não causam problemas posturais e
                                podem melhorar seu equilíbrio postural e muscular. Se no seu relatório estiver indicando alguma região com
                                valores entre 85% a 65% tente prestar atenção nos seus hábitos diários, possivelmente eles podem estar te 
                                prejudicando. Entretanto, se alguma região estiver indicando valores menores que 65% nós recomendamos
                                que você consulte um fisioterapeuta ou ortopedista para uma avaliação mais criteriosa.
                            </th>
                        </tr>
                    </table>

";
        }

        /// <summary>
        /// Calc has to run on the model before any renderer that takes calc, since they all read
        /// the same instance. Sections come out in this order: general data, anamnesis,
        /// anthropometry, neuromuscular, postural analysis and cardiorespiratory, the last of which
        /// may be empty.
        /// </summary>
        public static string RenderAllReport(long physicalAssessmentId)
        {
            var model = PhysicalAssessmentUtil.MountModel(physicalAssessmentId);
            var calc = new PhysicalAssessmentCalc();
            calc.Calc(model);

            var result = $"{RenderGeneralData(model)}" +
                $"<br/>" +
                $"{RenderAnamenese(model)}" +
                $"<br/>{RenderAnthropometry(model, calc)}" +
                $"<br/>{RenderNeuroMusculars(model, calc)}" +
                $"<br/>{RenderPosturalAnalisys(model, calc)}" +
                $"<br/>" +
                $"{RenderCardio(model, calc)}" +
                $"<br/>";

            return result;
        }

        private static object RenderNeuroMusculars(PhysicalAssessmentModel physicalAssessmentModel, PhysicalAssessmentCalc calc)
        {
            return Razor.Parse(ReportsContainer.NeuroMuscularReport, new object[] { physicalAssessmentModel, calc });
        }

        /// <summary>
        /// The observation is added in parentheses only when it is neither null nor empty: "desc"
        /// with "obs" gives "desc (obs)", and with null or "" gives "desc".
        /// </summary>
        public static string MountAnameneseItem(string getDescription, string observation)
        {
            var itemResult = getDescription;

            if (observation != null && observation != string.Empty)
            {
                itemResult += $" ({observation})";
            }

            return itemResult;
        }
    }
}
