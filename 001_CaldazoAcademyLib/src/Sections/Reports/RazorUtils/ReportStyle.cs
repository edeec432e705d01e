/*
 * Static helpers that return HTML fragments as strings, which report templates join into one page.
 * RenderGeneralStyle defines the CSS classes the others use: OpenReport picks .portrait or
 * .landscape from an Orientation, and OpenTable uses .commom_table. Fragments come in pairs that
 * must match, OpenReport with CloseReport and OpenTable with CloseTable. The class keeps no state,
 * but RenderHeadReport queries the academy data on each call, and CloseTable and GetDate read the
 * clock.
 */
using Caldazo.Academy.Lib.DataObjects;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;

namespace Caldazo.Academy.Lib.Sections.Reports.RazorUtils
{
    /// <summary>
    /// Only static methods and a nested enum, so an instance carries nothing.
    /// </summary>
    public  class ReportStyle
    {
        /// <summary>
        /// Leaves a table, a row and a cell open so the report body goes inside the cell.
        /// Orientation.Landscape gives class 'landscape' (940px wide); Portrait gives 'portrait'
        /// (800px).
        /// </summary>
        public static string OpenReport(Orientation orientation)
        {
            string vHtml = string.Format(@"<table class='{0}'>
            <tr>
                <td style = 'font-family: Arial; font-size: 10pt; vertical-align: top;' >", orientation.ToString().ToLower());

            return vHtml;
        }

        /// <summary>
        /// The literal has no placeholders, so string.Format returns it unchanged.
        /// </summary>
        public static string CloseReport()
        {
            string vHtml = string.Format(@"<td ><tr></table>");
            return vHtml;
        }

        /// <summary>
        /// fontScale is a percentage of a 12pt base. With 125 the size is 125 / 100 * 12 = 15,
        /// formatted with "n" to two decimals. In a culture with a comma decimal separator that
        /// gives "15,00", and the Replace turns it into "15.00" so CSS can read font-size:15.00pt.
        /// </summary>
        public static string RenderGeneralStyle(decimal fontScale = 100)
        {
            decimal vPercentual = fontScale.ToDecimal(100, Int32.MaxValue);
            // Literal CSS braces are doubled because of string.Format, which would throw on single
            // ones. The em sizes in the classes scale from the pt size set on html, body and
            // table. commom_cell draws left and bottom borders while commom_table draws top and
            // right, so together they form a full grid; the _clean versions set every border to
            // zero.
            string vHtml = string.Format(@"<style type=""text/css"">
                     
                        html,body,table,span,p  {{ font-size:{0}pt }}
                        .style1
                        {{
                            width: 800px;
                            vertical-align:top;
                        }}
                        .style2
                        {{
                            height: 300px;
                            vertical-align:top;
                        }}
                        .portrait
                        {{
                            width: 800px;
                            vertical-align:top;
                        }}
                        .landscape
                        {{
                            width: 940px;
                            vertical-align:top;
                        }}
                        .commom_cell
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 1px 1px; 
                            border-color: #000000; 
                            font-family: Arial; 
                            font-size: 0.75em;
                            text-align:center;
                            height: auto;
                        }}
                         .silver_cell
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 1px 1px; 
                            border-color: #000000; 
                            font-family: Arial; 
                            font-size: 0.8em;
                            background-color:silver;
                            text-align:center;
                            height: auto;
                        }}
                        .commom_table
                        {{
                            border-style: solid; 
                            border-width: 1px 1px 0px 0px;  
                            border-color: #000000; 
        
                        }}
                        .commom_cell_clean
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 0px 0px; 
                            border-color: #000000; 
                            font-family: Arial; 
                            font-size: 0.75em;
                            text-align:center;
                            height: auto;
                        }}
                         .silver_cell_clean
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 0px 0px; 
                            border-color: #000000; 
                            font-family: Arial; 
                            font-size: 0.8em;
                            background-color:silver;
                            text-align:center;
                            height: auto;
                        }}
                        .commom_table_clean
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 0px 0px;  
                            border-color: #000000; 
        
                        }}
                       .head_cell
                        {{
                            border-style: solid; 
                            border-width: 0px 0px 1px 1px; 
                            border-color: #000000; 
                            font-family: Arial; 
                            font-size: 1.05em;
                            background-color:silver;
                            text-align:center;
                        }}
                        .style_pagina_externa
                        {{
                            width: 940px;
                        }}
                        .style_celula_externa
                        {{
                            height: 273px;
                            font-family: Arial;
                            font-size: 0.8em;
                            vert-align: top;
                            vertical-align: top;
                        }}
   
                        .style_cabecalho {{
                            font-family: Arial; 
                            font-size: 0.8em; 
                            font-weight: bold; 
                            background-color: #C0C0C0; 
                            color: #FFFFFF;
                            border: 1px solid #000000;
                        }}  
    
           
                     </style>
                    ", (vPercentual / 100 * 12).ToString("n").Replace(",", "."));
            return vHtml;
        }

        public static string RenderHeadReport(string reportName)
        {
            // The embedded image goes into the header through placeholder {1}, so the string form
            // of the RazorImage is what appears.
            RazorImage vRazorHead = new RazorImage(Properties.Resources.equipment_16);
            // Takes the name of the first academy returned; if none exists, a single space fills
            // the slot.
            var vAcademyDataList = AcademyInfo.SelectAll(null);
            string vAcadameName = " ";
            if (vAcademyDataList.Count > 0)
                 vAcadameName = vAcademyDataList[0].Name;
            // {0} is the report name in the left header cell, {1} the image at the right, and {2}
            // the academy name under the bar.
            string vHtml = string.Format(@"
            <div><table border=""0"" 
                    style=""border: 1px solid black; background-color: silver; color: white; width: 100%;font-family: Arial; font-size: 10pt"" 
                    >
                    <tr>
                        <th><p align=""left"" 
                                style=""font-family: 'Franklin Gothic Medium'; font-size: 14pt; font-weight: bold;"">{0}</th>
                        <th><p align=""right""><font size=""2"" 
                                style=""font-family: 'Franklin Gothic Medium'; font-size: 10pt; font-weight: bold;""> IntelliBody</font> {1} </th>
                    </tr>
                </table></div>
                <span style='font-family: Arial; font-size: 10pt'>
                {2}
                    <hr style=""border: 0px solid #000000""/>
                </span>
            ", reportName, vRazorHead, vAcadameName);
            return vHtml;
        }


        /// <summary>
        /// With breakPage the closed table is followed by a page-break block whose footer shows
        /// DateTime.Now in its default string form for the current culture.
        /// </summary>
        public static string CloseTable(bool breakPage = false)
        {
            var vHtmlClose = "</table>";
            if (breakPage)
            {
                vHtmlClose += string.Format(@"<div style=""page-break-after: always"">
                            <table width='100%'><tr><td style='text-align:right;font-family: Arial; font-size: 8pt; height: 1px;'> <hr style=""border: 0px solid #000000""/></tr></td>
                            <tr><td style='text-align:right;font-family: Arial; font-size: 8pt; height: 1px;'>{0}</tr></td></table>
                        </div>", DateTime.Now);
            }
            return vHtmlClose;
        }

        /// <summary>
        /// Zero cellspacing lets neighbouring cell borders meet, which the commom_table and
        /// commom_cell borders depend on.
        /// </summary>
        public static string OpenTable()
        {
            string vHtmlOpen = @"<table  width='100%' class='commom_table'  cellspacing='0'>";
            return vHtmlOpen;
        }


        /// <summary>
        /// A break with no table to close and no time footer, unlike CloseTable(true).
        /// </summary>
        public static string PageBreak()
        {
            string vHtml = @"<div style='page-break-after: always'>
                                                <hr style='border: 0px solid #000000'/></div>";
            return vHtml;
        }


        /// <summary>
        /// Produces right-aligned text as the day name from DaysOfWeekConst, a dash, and the date
        /// as dd/MM/yyyy.
        /// </summary>
        public static string GetDate()
        {
            string vHtml = string.Format("<p align='right'>{0}</p>",
                                                    DaysOfWeekConst.GetNameByValue(DateTime.Now.DayOfWeek) + " - " +
                                                        DateTime.Now.ToString("dd/MM/yyyy"));
            return vHtml;
        }

        /// <summary>
        /// The lowercased member name becomes the CSS class that OpenReport writes.
        /// </summary>
        public enum Orientation
        {
            Portrait,
            Landscape
        }
    }
}
