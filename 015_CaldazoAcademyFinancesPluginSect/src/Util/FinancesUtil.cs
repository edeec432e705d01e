using System;
using System.Net;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Util
{
    /// <summary>
    /// Finance routines of the Secretaria module that run without a screen.
    /// </summary>
    public static class FinancesUtil
    {
        /// <summary>
        /// Queues the day's finance summary (received, paid, balance, and the month so far) to the
        /// finances address in the settings; SendMailIdleProcess sends it. Nothing is queued when
        /// no address is set.
        /// </summary>
        public static SendMail SendSummary()
        {
            string mailTo = SingletonPattern<AppRegistry>.Instance.FinancesMail;
            if (string.IsNullOrEmpty(mailTo))
            {
                return null;
            }

            DateTime today = DateTime.Now.Date;
            DateTime endOfDay = today.AddDays(1).AddSeconds(-1);

            double incomes = Deal.TotalIncomesFromDateInterval(today, endOfDay);
            double expenses = Deal.TotalExpensesFromDateInterval(today, endOfDay);
            double monthCredits = Deal.GetAllCreditsFromMonth();
            double monthDebits = Deal.GetAllDebitsFromMonth();

            var sendMail = new SendMail
            {
                MailTo = mailTo,
                Subject = string.Format("Resumo financeiro de {0:dd/MM/yyyy}", today),
                Content = string.Format(
                    "Resumo financeiro de {0:dd/MM/yyyy}\r\n\r\n" +
                    "Receitas do dia: {1:C}\r\n" +
                    "Despesas do dia: {2:C}\r\n" +
                    "Saldo do dia: {3:C}\r\n\r\n" +
                    "Receitas do mês: {4:C}\r\n" +
                    "Despesas do mês: {5:C}\r\n" +
                    "Saldo do mês: {6:C}\r\n",
                    today, incomes, expenses, incomes - expenses, monthCredits, monthDebits, monthCredits - monthDebits),
                HostName = Dns.GetHostName()
            };
            sendMail.Insert();

            return sendMail;
        }
    }
}
