//------------------------------------------------------------------------------
// The strongly typed access to RazorReports.resx (the Secretaria report templates), in the
// shape the resource generator writes.
//------------------------------------------------------------------------------

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RazorReports {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RazorReports() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor.RazorReports", typeof(RazorReports).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   The template ClassOccupationReport.cshtml.
        /// </summary>
        internal static string ClassOccupationReport {
            get {
                return ResourceManager.GetString("ClassOccupationReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template ControlGroupsReport.cshtml.
        /// </summary>
        internal static string ControlGroupsReport {
            get {
                return ResourceManager.GetString("ControlGroupsReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template DiscountReport.cshtml.
        /// </summary>
        internal static string DiscountReport {
            get {
                return ResourceManager.GetString("DiscountReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template DistrictReport.cshtml.
        /// </summary>
        internal static string DistrictReport {
            get {
                return ResourceManager.GetString("DistrictReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template FinanceMovimentationsHtmlReport.cshtml.
        /// </summary>
        internal static string FinanceMovimentationsHtmlReport {
            get {
                return ResourceManager.GetString("FinanceMovimentationsHtmlReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template HistoryEnrolledReport.cshtml.
        /// </summary>
        internal static string HistoryEnrolledReport {
            get {
                return ResourceManager.GetString("HistoryEnrolledReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template LogHistoryReport.cshtml.
        /// </summary>
        internal static string LogHistoryReport {
            get {
                return ResourceManager.GetString("LogHistoryReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PaymentDistribuitionReport.cshtml.
        /// </summary>
        internal static string PaymentDistribuitionReport {
            get {
                return ResourceManager.GetString("PaymentDistribuitionReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PresenceReport.cshtml.
        /// </summary>
        internal static string PresenceReport {
            get {
                return ResourceManager.GetString("PresenceReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template ProportinalSimulatorReport.cshtml.
        /// </summary>
        internal static string ProportinalSimulatorReport {
            get {
                return ResourceManager.GetString("ProportinalSimulatorReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PupilByCovenantReport.cshtml.
        /// </summary>
        internal static string PupilByCovenantReport {
            get {
                return ResourceManager.GetString("PupilByCovenantReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PupilByMonthPeriodReport.cshtml.
        /// </summary>
        internal static string PupilByMonthPeriodReport {
            get {
                return ResourceManager.GetString("PupilByMonthPeriodReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PupilPerformingNonperformingReport.cshtml.
        /// </summary>
        internal static string PupilPerformingNonperformingReport {
            get {
                return ResourceManager.GetString("PupilPerformingNonperformingReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template PupilPlansHtmlReport.cshtml.
        /// </summary>
        internal static string PupilPlansHtmlReport {
            get {
                return ResourceManager.GetString("PupilPlansHtmlReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template RepeatingReport.cshtml.
        /// </summary>
        internal static string RepeatingReport {
            get {
                return ResourceManager.GetString("RepeatingReport", resourceCulture);
            }
        }

        /// <summary>
        ///   The template ShowContract.cshtml.
        /// </summary>
        internal static string ShowContract {
            get {
                return ResourceManager.GetString("ShowContract", resourceCulture);
            }
        }
    }
}
