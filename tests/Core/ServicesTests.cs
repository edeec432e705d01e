using System;
using System.Collections;
using System.Net;
using System.Text.RegularExpressions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using Caldazo.Academy.Lib.Util;
using RazorEngine;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's services: the Razor reports (report base and printed receipt). The local backup is
    /// tested with the idle processes (IdleProcessesTests), whose fixture holds the installation's
    /// database folder.
    /// </summary>
    public class ServicesTests
    {
        [Fact]
        public void RazorReportRendersTheFilterModel()
        {
            // As DlgReportRazorBase.GenerateReport does: the GenericFilter becomes a ReportModel with
            // the font scale, compiled and run with the ReportModel type.
            var filter = new GenericFilter { Values = new Hashtable { { "Aluno", "Ana & Bia" }, { "Total", 3 } } };
            var model = new ReportModel(filter) { FontScale = 120 };
            const string template = "@using Caldazo.Academy.Lib.Sections.Reports.RazorUtils\n" +
                                    "@Raw(ReportStyle.RenderGeneralStyle(Model.FontScale))" +
                                    "<p>@Model.Values[\"Aluno\"]: @Model.Values[\"Total\"]</p>" +
                                    "@if ((int)Model.Values[\"Total\"] > 2) {<b>muitos</b>}";

            var html = Engine.Razor.RunCompile(template, "report-" + Guid.NewGuid(), typeof(ReportModel), model);

            // 120% of the 12pt base.
            Assert.Contains("font-size:" + 14.40m + "pt", html.Replace(" ", ""));
            Assert.Contains("<p>Ana &amp; Bia: 3</p>", html);
            Assert.Contains("<b>muitos</b>", html);
        }

        [Fact]
        public void PaymentReceiptIsPrintedThroughItsRazorTemplate()
        {
            var receipt = new Receipt
            {
                Id = 15,
                Description = "Mensalidade de março",
                ReceiptDate = new DateTime(2024, 3, 5, 10, 30, 0),
                BruteValue = 150m,
                DiscountValue = 10m,
                LiquidValue = 140m
            };

            var html = WebUtility.HtmlDecode(ReceiptUtil.MakePaymentReceiptToPrintbyRazor(receipt, 48, 2));

            // One block per copy, each with the receipt's data.
            Assert.Equal(2, Regex.Matches(html, "Recibo nº 15").Count);
            Assert.Contains("Mensalidade de março", html);
            Assert.Contains("05/03/2024 10:30", html);
            Assert.Contains(140m.ToString("C"), html);
        }
    }
}
