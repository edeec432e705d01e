/*
 * Builds fixed-width receipt text and sends it to the shared print manager. ReceiptLine is the
 * building block: a line pre-filled to the printer's column count, with a label written over it
 * from the left and a value from the right. Payment receipts are assembled as header, payer block,
 * description and footer from database-backed objects loaded by id. A separate path renders the
 * receipt through a Razor template with a ReceiptModel. The Make…Line helpers return a formatted
 * line and also add the same data to a description model passed in, and Print chooses between the
 * Razor and plain-text paths.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.res.Razor;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Model handed to the Razor template. In the Razor path the copy count travels inside this
    /// model and the print call is made once.
    /// </summary>
    public class ReceiptModel
    {
        public Receipt Receipt { get; set; }
        public int Copies { get; set; }
    }

    public class ReceiptUtil
    {
        /// <summary>
        /// Shared RazorEngine service; RunCompile compiles a template under its key the first time
        /// and reuses the compiled template afterwards.
        /// </summary>
        private static readonly RazorEngine.Templating.IRazorEngineService _razorEngineService = RazorEngine.Engine.Razor;
        /// <summary>
        /// Mutable fixed-width line. InsertStart and InsertEnd return the same instance so calls
        /// chain, and neither changes the line length.
        /// </summary>
        public class ReceiptLine
        {
            private StringBuilder strBuilder;

            private ReceiptLine()
            {
                strBuilder = new StringBuilder();
            }

            /// <summary>
            /// The line length is the fill string's length times intFillCount, e.g. Create("-", 40)
            /// gives 40 dashes; a count of 0 gives an empty line.
            /// </summary>
            public static ReceiptLine Create(string strFill, int intFillCount)
            {
                ReceiptLine receiptLine = new ReceiptLine();
                for (int i = 0; i < intFillCount; i++)
                {
                    receiptLine.strBuilder.Append(strFill);
                }
                return receiptLine;
            }

            /// <summary>
            /// Overwrites the leftmost characters with strReplace, first cutting it to the line
            /// length, so the total length stays the same.
            /// </summary>
            internal ReceiptLine InsertStart(string strReplace)
            {
                if (strReplace.Length > strBuilder.Length)
                    strReplace = strReplace.Substring(0, strBuilder.Length);

                strBuilder.Remove(0, strReplace.Length);
                strBuilder.Insert(0, strReplace);
                return this;
            }

            /// <summary>
            /// Overwrites the rightmost characters. On a 10-space line, InsertStart("Valor:") then
            /// InsertEnd("R$ 5,00") gives "ValR$ 5,00": when label and value together exceed the
            /// width, the value covers the end of the label.
            /// </summary>
            internal ReceiptLine InsertEnd(string strReplace)
            {
                if (strReplace.Length > strBuilder.Length)
                    strReplace = strReplace.Substring(0, strBuilder.Length);

                strBuilder.Remove(strBuilder.Length - strReplace.Length, strReplace.Length);
                strBuilder.Insert(strBuilder.Length, strReplace);
                return this;
            }

            public override string ToString()
            {
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Fill string for separator lines; CreateHeader also uses it as the hyphen between city
        /// and state.
        /// </summary>
        public const string StringSeparatorLine = "-";

        /// <summary>
        /// Sections are appended in a fixed order: header, payer block, the receipt's own
        /// description, footer, then a closing separator. The header ends in a separator without a
        /// line break, which is why a NewLine follows it.
        /// </summary>
        public static string MakePaymentReceiptToPrint(Receipt receipt, int intPrinterColumns)
        {
            StringBuilder strBuilder = new StringBuilder();
            CreateHeader(strBuilder, receipt.Id, receipt.AcademyInfoId, intPrinterColumns);
            strBuilder.Append(NewLine(1));
            CreatePupilHeader(strBuilder, receipt.PersonId, receipt.TopDescription, intPrinterColumns);
            strBuilder.Append(receipt.Description).Append(NewLine(1));
            CreateFooter(strBuilder, receipt, intPrinterColumns);
            strBuilder.Append(NewLine(1));
            strBuilder.Append(ReceiptLine.Create(ReceiptUtil.StringSeparatorLine, intPrinterColumns));
            strBuilder.Append(NewLine(1));


            return strBuilder.ToString();
        }

        /// <summary>
        /// Layout and width come from the Receipt1 template resource, compiled and cached under the
        /// key "Receipt1". The receipt and copy count reach the template only through ReceiptModel.
        /// </summary>
        public static string MakePaymentReceiptToPrintbyRazor(Receipt receipt, int intPrinterColumns, int copies)
        {

            ReceiptModel model = new ReceiptModel();
            model.Receipt = receipt;
            model.Copies = copies;

            var result = _razorEngineService.RunCompile(ResourceRazors.Receipt1, "Receipt1", typeof(ReceiptModel), model);
            return result;

        }

        public static string MakeLoyaltyReceiptToPrint(long personCreditOperationId, int intPrinterColumns)
        {
            // The header uses the first AcademyInfo row returned by SelectAll, not one stored on
            // the operation, and takes the operation id as the receipt number.
            PersonCreditOperation operation = new PersonCreditOperation(personCreditOperationId);
            AcademyInfo academy = AcademyInfo.SelectAll()[0];
            StringBuilder strBuilder = new StringBuilder();
            CreateHeader(strBuilder, operation.Id, academy.Id, intPrinterColumns);
            strBuilder.Append(NewLine(1));

            PersonCredit credit = new PersonCredit(operation.PersonCreditId);

            CreatePupilHeader(strBuilder, credit.PersonId, "Entrega de Prêmios Fidelidade", intPrinterColumns);
            // The product list is the text after the first colon of the description, split on
            // commas. With no colon, IndexOf gives -1, so the whole description is split.
            string[] products = operation.Description.Substring(operation.Description.IndexOf(':') + 1).Split(',');
            string stringLines = string.Empty;
            ReceiptLine strReceiptLine = ReceiptLine.Create(" ", intPrinterColumns);
            strReceiptLine.InsertStart("Prêmio").InsertEnd("Quantidade");
            stringLines += strReceiptLine.ToString() + "\r\n";

            foreach (string strProduct in products)
            {
                strReceiptLine = ReceiptLine.Create(" ", intPrinterColumns);
                // Each entry must contain "Qtde:", and the greedy product group takes everything
                // before its last occurrence. For " Camiseta Qtde: 2" the trimmed parts are
                // "Camiseta" and "2", placed left and right on one line; entries that do not match
                // are skipped.
                Regex regex = new Regex("(?<product>[\\w\\W]+)Qtde:(?<quantity>[\\w\\W]+)");
                Match match = regex.Match(strProduct);
                if (match.Success)
                {
                    strReceiptLine.InsertStart(match.Groups["product"].Value.Trim());
                    strReceiptLine.InsertEnd(match.Groups["quantity"].Value.Trim());
                    stringLines += strReceiptLine.ToString() + "\r\n";
                }
            }
            strBuilder.Append(stringLines).Append(NewLine(1));
            strBuilder.Append((ReceiptLine.Create(StringSeparatorLine, intPrinterColumns)).ToString()).Append(NewLine());
            Employee employee = new Employee(operation.EmployeeId);
            Person person = new Person(employee.PersonId);

            // The deliverer's name is resolved from the operation's employee to its person record.
            strBuilder.Append(ReceiptLine.Create(" ", intPrinterColumns).InsertStart(string.Format("Entregue por: {0} ", person.Name))).Append(NewLine());
            strBuilder.Append(ReceiptLine.Create(" ", intPrinterColumns).InsertStart(string.Format("Emitido em: {0}", operation.OperationDate))).Append(NewLine());
            strBuilder.Append(NewLine(1));
            strBuilder.Append(ReceiptLine.Create(StringSeparatorLine, intPrinterColumns));
            strBuilder.Append(NewLine(1));

            return strBuilder.ToString();
        }

        /// <summary>
        /// Método responsável por formatar os dados do Aluno/Pagador do período
        /// </summary>
        /// <param name="strBuilder"></param>
        /// <param name="personId"></param>
        /// <param name="topDescription"></param>
        private static void CreatePupilHeader(StringBuilder strBuilder, long personId, string topDescription, int intPrinterColumns)
        {
            var person = new Person(personId);
            var pupil = Pupil.GetByPersonId(person.Id);

            // A person with a pupil record (Id > 0) is labelled Aluno; anyone else is labelled
            // Pagador.
            if (pupil.Id > 0)
                strBuilder.Append("Aluno: ").Append(person.Name).Append(NewLine());
            else
                strBuilder.Append("Pagador: ").Append(person.Name).Append(NewLine());
            strBuilder.Append("Código: ").Append(person.Code).Append(NewLine());

            strBuilder.Append("Cpf: ").Append(person.Cpf).Append(NewLine());
            // An empty topDescription adds no line.
            if (topDescription != string.Empty)
                strBuilder.Append(topDescription).Append(NewLine());

            strBuilder.Append(ReceiptLine.Create(StringSeparatorLine, intPrinterColumns)).Append(NewLine());
        }

        private static void CreateFooter(StringBuilder sbText, Receipt receipt, int intPrinterColumns)
        {
            // The section title overwrites the start of a full dashed line, so it reads like
            // "Valores Pagos-----".
            sbText.Append(ReceiptLine.Create(StringSeparatorLine, intPrinterColumns).InsertStart("Valores Pagos").ToString()).Append(NewLine());

            ReceiptLine receiptLine = ReceiptLine.Create(" ", intPrinterColumns).InsertStart("Valor Bruto:");
            receiptLine.InsertEnd(string.Format("{0:C}", receipt.BruteValue));
            sbText.Append(receiptLine.ToString()).Append(NewLine());

            if (receipt.FineValue != 0)
            {
                // The fine label is the registry's ReceiptSpecificFineText when that is non-empty,
                // otherwise "Multa:".
                ReceiptLine receiptLineFines = ReceiptLine.Create(" ", intPrinterColumns).InsertStart(SingletonPattern<AppRegistry>.Instance.ReceiptSpecificFineText != string.Empty ? SingletonPattern<AppRegistry>.Instance.ReceiptSpecificFineText : "Multa:");
                receiptLineFines.InsertEnd(string.Format("{0:C}", receipt.FineValue));
                sbText.Append(receiptLineFines.ToString()).Append(NewLine());
            }

            // valueItems is what the items add up to, and the gap to LiquidValue is printed as a
            // credit or a debit. With brute 100, fine 10 and discount 5 it is 105: a liquid value
            // of 120 prints 15 credited, a liquid value of 100 prints 5 debited, and exactly 105
            // prints neither.
            decimal valueItems = receipt.BruteValue + receipt.FineValue - receipt.DiscountValue;

            if (receipt.LiquidValue - valueItems > 0)
            {
                var receiptLinMoneyCredit = ReceiptLine.Create(" ", intPrinterColumns);
                var totMoney = string.Format("{0:C}", receipt.LiquidValue - valueItems);

                receiptLinMoneyCredit.InsertStart("Créditado na caderneta").InsertEnd(totMoney);
                sbText.Append(receiptLinMoneyCredit).Append(NewLine());
            }

            if (receipt.LiquidValue - valueItems < (decimal)0.00)
            {
                var receiptLineMoneyDebit = ReceiptLine.Create(" ", intPrinterColumns);
                // The shortfall is negated so the debit prints as a positive amount.
                var totMoney = string.Format("{0:C}", -(receipt.LiquidValue - valueItems));

                receiptLineMoneyDebit.InsertStart("Débitado da caderneta").InsertEnd(totMoney);
                sbText.Append(receiptLineMoneyDebit).Append(NewLine());
            }

            if (receipt.DiscountValue != 0)
            {
                ReceiptLine receiptLinDiscount = ReceiptLine.Create(" ", intPrinterColumns).InsertStart("Desconto:");
                receiptLinDiscount.InsertEnd(string.Format("{0:C}", receipt.DiscountValue));
                sbText.Append(receiptLinDiscount.ToString()).Append(NewLine());
            }

            ReceiptLine recLiquidValueLine = ReceiptLine.Create(" ", intPrinterColumns).InsertStart("Valor Líquido:");
            recLiquidValueLine.InsertEnd(string.Format("{0:C}", receipt.LiquidValue));
            sbText.Append(recLiquidValueLine.ToString()).Append(NewLine());

            // When MoneyAccount is non-zero, the account balance is shown and the amount received
            // is LiquidValue minus it, e.g. liquid 120 and account 20 give 100 received.
            if (receipt.MoneyAccount != 0)
            {
                ReceiptLine receiptLineMoney = ReceiptLine.Create(" ", intPrinterColumns).InsertStart("Situação caderneta:");
                receiptLineMoney.InsertEnd(string.Format("{0:C}", receipt.MoneyAccount));
                sbText.Append(receiptLineMoney.ToString()).Append(NewLine());

                ReceiptLine receiptLineMoneyValue = ReceiptLine.Create(" ", intPrinterColumns).InsertStart("Valor Recebido:");
                receiptLineMoneyValue.InsertEnd(string.Format("{0:C}", receipt.LiquidValue - receipt.MoneyAccount));
                sbText.Append(receiptLineMoneyValue.ToString()).Append(NewLine());
            }

            if (receipt.BottomDescription != string.Empty)
            {
                sbText.Append(receipt.BottomDescription);
                sbText.Append(NewLine());
            }

            sbText.Append(ReceiptLine.Create(StringSeparatorLine, intPrinterColumns).ToString()).Append(NewLine());
            // The receiver shown is the receipt's employee, resolved through Employee to its
            // Person record.
            var employee = new Employee(receipt.EmployeeId);
            var person = new Person(employee.PersonId);
            if (!receipt.Comments.Equals(string.Empty))
            {
                sbText.Append("Obs: ").Append(receipt.Comments).Append(NewLine());
            }
            sbText.Append(ReceiptLine.Create(" ", intPrinterColumns).InsertStart(string.Format("Recebido por: {0} ", person.Name))).Append(NewLine());
            sbText.Append(ReceiptLine.Create(" ", intPrinterColumns).InsertStart(string.Format("Emitido em: {0}", receipt.ReceiptDate))).Append(NewLine());


        }

        /// <summary>
        /// Writes the academy's name, Cnpj, address, city-state and phone, then the receipt number,
        /// and ends with a separator line without a trailing line break.
        /// </summary>
        private static void CreateHeader(StringBuilder sbText, long number, long academyInfoId, int intPrinterColumns)
        {
            AcademyInfo academyInfo = new AcademyInfo(academyInfoId);
            sbText.Append(academyInfo.Name).Append(NewLine());
            sbText.Append(academyInfo.Cnpj).Append(NewLine());
            sbText.Append(academyInfo.Address).Append(NewLine());
            sbText.Append(academyInfo.City).Append(StringSeparatorLine).Append(academyInfo.State).Append(NewLine());
            sbText.Append("Telefone: ").Append(academyInfo.Phone).Append(NewLine());

            sbText.Append(string.Format("Recibo Nº {0}  ", number));
            sbText.Append(NewLine());
            sbText.Append(ReceiptLine.Create(StringSeparatorLine, intPrinterColumns));
        }

        /// <summary>
        /// Returns the parcel position as "(n/total)", counting the first parcel apart from the
        /// list Deal.GetParcelsId returns, hence the +1. With first 10 and list [11, 12, 13], id 12
        /// gives "(3/4)" and id 10 gives "(1/4)"; an id missing from the list ends the loop at
        /// "(4/4)".
        /// </summary>
        private static string FormatParcelData(long id, long firstParcelId)
        {
            var paIdList = Deal.GetParcelsId(firstParcelId);

            var parcelCount = paIdList.Count + 1;
            var numParcela = 1;
            if (id != firstParcelId)
            {
                foreach (var e in paIdList)
                {
                    numParcela++;
                    if (id == e)
                        break;
                }

            }
            var fmtParcelData = "(" + numParcela + "/" + parcelCount + ")";
            return fmtParcelData;
        }

        /// <summary>
        /// Returns the pay date of the second-to-last entry from Deal.GetAllFromPupilSchemeId, e.g.
        /// index 1 of three entries. With fewer than two entries it returns DateTime.MinValue.
        /// </summary>
        private static DateTime GetLastDatePayment(long relPupilSchemeId)
        {
            var paidCol = Deal.GetAllFromPupilSchemeId(relPupilSchemeId);
            if (paidCol.Count > 1)
            {
                var paidNumber = paidCol.Count - 2;
                return paidCol[paidNumber].PayDate;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Line breaks here are CR LF regardless of platform.
        /// </summary>
        public static string NewLine()
        {
            return "\r\n";
        }

        /// <summary>
        /// Repeats the break intCount times; a count of zero or less gives an empty string.
        /// </summary>
        public static string NewLine(int intCount)
        {
            var strBuilder = new StringBuilder();
            for (var i = 0; i < intCount; i++)
            {
                strBuilder.Append(NewLine());
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Left-pads with half the free columns, rounded down, and adds no right padding: "Recibo"
        /// (6 characters) in 15 columns gets 4 spaces. Text as wide as intColumns or wider is
        /// returned unchanged.
        /// </summary>
        public static string Center(string strText, int intColumns)
        {
            string strReturn = string.Empty;
            if (strText.Length < intColumns)
            {
                for (int i = 0; i < ((intColumns - strText.Length) / 2); i++)
                {
                    strReturn += " ";
                }
            }
            return (strReturn + strText);
        }

        /// <summary>
        /// Cria uma linha de produtos entre os recibos, exemplo:
        /// produto                                     R$ 50,00
        /// </summary>
        /// <param name="row"></param>
        /// <param name="printerColumns"></param>
        /// <returns></returns>
        public static string MakeProductLine(DataRow row, int printerColumns, ReceiptDescriptionModel model, bool monthly = false)
        {
            // The price is right-aligned. Monthly lines use the full description and add "/mês" to
            // the price. Other lines put the quantity (DataConvert's fallback is 0) and two spaces
            // before a description that StringUtil.BreakStringorComplete fits to 60% of the width,
            // e.g. 24 of 40 columns.
            var receiptLineProd = ReceiptLine.Create(" ", printerColumns);
            var linePrice = string.Format("{0:C}", row["LIQUID_VALUE"]);
            if (monthly)
            {
                linePrice += "/mês";
            }

            if (monthly)
            {
                receiptLineProd.InsertStart(row["DESCRIPTION"].ToString()).InsertEnd(linePrice);
            }
            else
            {
                var prodDescription = StringUtil.BreakStringorComplete(row["DESCRIPTION"].ToString(), (int)(printerColumns * 0.6), true, false);
                prodDescription = DataConvert.ToInt16(row["QUANTITY"], (short)0).ToString() + "  " + prodDescription;
                receiptLineProd.InsertStart(prodDescription).InsertEnd(linePrice);
            }

            // Besides returning the text line, the row is recorded in model.Products with the raw
            // description and decimal values, so model must not be null.
            model.Products.Add(new ReceiptProduct()
            {
                Description = row["DESCRIPTION"].ToString(),
                Value = DataConvert.ToDecimal(row["LIQUID_VALUE"], 0),
                Monthly = monthly,
                Quantity = DataConvert.ToDecimal(row["QUANTITY"], 0)
            });

            return receiptLineProd.ToString();
        }

        public static string MakeDiscountLine(decimal discount, int printerColumns, ReceiptDescriptionModel model, bool monthly = false)
        {
            var receiptLineDiscount = ReceiptLine.Create(" ", printerColumns);
            var totalDisountTxt = string.Format("{0:C}", discount);
            if (monthly)
            {
                totalDisountTxt += "/mês";
            }
            receiptLineDiscount.InsertStart("Desconto:").InsertEnd(totalDisountTxt);

            // The discount is stored in the model as the formatted text, including any "/mês"
            // suffix, not as a number.
            model.Discounts.Add(new ReceiptDiscount()
            {
                Description = "Desconto:",
                Value = totalDisountTxt
            });

            return receiptLineDiscount.ToString();

        }

        /// <summary>
        /// Método que "escolhe" qual recibo será impresso.
        /// </summary>
        /// <param name="receiptId"></param>
        /// <param name="copies"></param>
        public static void Print(long receiptId, int copies)
        {
            // The font is set on the shared print manager, so it stays in effect for whatever
            // prints through it next.
            SingletonPattern<Caldazo.Academy.Lib.Print.PrintManager>.Instance.DefaultFont = new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Bold);
            var receipt = new Receipt(receiptId);

            // Se for impressora Windows, usa razor engine
            if (SingletonPattern<Lib.Print.PrintManager>.Instance.IsWindowsPrinter(SingletonPattern<AppRegistry>.Instance.PrinterReceiptName)
                && !SingletonPattern<AppRegistry>.Instance.PrinterReceiptMini &&
                receipt.DescriptionModel != null)
            {
                // This path is taken only for a Windows printer not marked as mini and a receipt
                // with a DescriptionModel; it makes one Print2 call and passes copies through the
                // model.
                SingletonPattern<Lib.Print.PrintManager>.Instance.Print2(MakePaymentReceiptToPrintbyRazor(receipt, SingletonPattern<Lib.Print.PrintManager>.Instance.PrinterColumns, copies), "Recibo", "");
            }
            else
            {
                // The text path rebuilds and prints the receipt once per copy on the registry's
                // receipt printer, so a copy count of 0 prints nothing.
                for (int i = 0; i < copies; i++)
                    SingletonPattern<Lib.Print.PrintManager>.Instance.Print(ReceiptUtil.MakePaymentReceiptToPrint(receipt, SingletonPattern<Lib.Print.PrintManager>.Instance.PrinterColumns), "Recibo", SingletonPattern<AppRegistry>.Instance.PrinterReceiptName);
            }

        }

        public static string MakeParcelLine(DateTime dateTime, long paymentMethodId, ReceiptDescriptionBottomModel model, decimal value, int printerColumns)
        {
            var receiptLineDate = (ReceiptLine.Create(" ", printerColumns));
            var description = "Pendente";
            // A payment method id of 0 or less labels the parcel "Pendente"; otherwise the
            // method's name is loaded. The date prints as dd/MM/yyyy.
            if (paymentMethodId > 0)
                description = new PaymentMethod(paymentMethodId).Name; // tipo de pagamento
            var formattedTextPending = dateTime.ToString("dd/MM/yyyy") + "   " + description;
            var lineValue = string.Format("{0:C}", value);
            receiptLineDate.InsertStart(formattedTextPending).InsertEnd(lineValue);
            // model may be null, in which case only the text line is produced.
            if (model != null)
            {
                model.Parcels.Add(new ParcelReceipt()
                {
                    Description = formattedTextPending,
                    Value = value
                });
            }
            return receiptLineDate.ToString();
        }

        public static void PrintLoyaltyReceipt(long id)
        {
            SingletonPattern<Lib.Print.PrintManager>.Instance.DefaultFont = new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Bold);
            // Loyalty receipts print a single copy through Print with an empty printer name.
            SingletonPattern<Lib.Print.PrintManager>.Instance.Print(MakeLoyaltyReceiptToPrint(id, SingletonPattern<Lib.Print.PrintManager>.Instance.PrinterColumns), "Recibo", "");
        }
    }
}
