/*
 * Handles service calls through their whole life: opening them from the customer side or the
 * employee side, recording interactions, changing status and emailing whoever must act next. The
 * creation methods insert or update a CallService row, registering a prospect customer first when
 * there is no license and the email is unknown. They then call AddInteraction, which stores a
 * CallInteraction and may move the status through ChangeStatus, which saves and calls
 * SendEmailNotification. Every method reloads records by ID and the class keeps no instance state,
 * so a call must be inserted before any interaction or status change refers to its ID.
 */
using System;
using System.Data;
using System.ComponentModel;
using SoftwareERP.Lib.DataObjects;
using SoftwareERP.Lib.Security;
using SoftwareERP.Lib.Web.Email;
using System.Collections.Specialized;

namespace SoftwareERP.Lib.Controllers
{
    /// <summary>
    /// Controla os chamados de serviço e suas interações.
    /// </summary>
    [DataObject]
	public class CallServiceController
	{
        /// <summary>
        /// Customer-created calls use this as EmployeeID to mean no assigned employee;
        /// GetEmployeeEmail's `&lt;= 0` check sends such calls to DEFAULT_EMAIL.
        /// </summary>
        public const long DEFAULT_CALLMAN = -1;
        /// <summary>
        /// Cast to int, this is the status of customer-created calls, the status
        /// CreateNewCustomerCall searches by when reusing a record, and the status
        /// GetWaitingCustomerCalls filters on.
        /// </summary>
        public const long DEFAULT_STATUS = -1;
        /// <summary>
        /// Fallback recipient when no address is found; it is a writable static field, so changing
        /// it affects every instance.
        /// </summary>
        public static String DEFAULT_EMAIL = "support@helpdesk.example";

		/// <summary>
		/// Needs no setup, because each method loads what it needs by ID.
		/// </summary>
		public CallServiceController()
		{
		}

        /// <summary>
        /// Grava um cliente prospect
        /// </summary>
        /// <param name="strEmail"></param>
        /// <param name="strContactName"></param>
        /// <param name="strTelephone"></param>
        /// <returns></returns>
        private Customer AddProspectCustomer(String strEmail, String strContactName, String strTelephone)
        {
            // Builds a customer from contact data only, with Status set to 1.
            Customer objCustomer = new Customer();
            objCustomer.Status = 1;
            objCustomer.Email = strEmail;
            objCustomer.ContactName = strContactName;
            objCustomer.Telephone = strTelephone;

            // Inserts at once so the returned object carries the ID that callers pass to
            // SoftwareAvaliation.UpdateCustomer and store on the call.
            objCustomer.Insert();

            return objCustomer;
        }

        /// <summary>
        /// Indica que a chamada foi registrada geralmente chamado
        /// a parte de gravar no banco, gerado pelo cliente.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        private void SendEmailNotification(long lngCallServiceID)
        {
            String strFromEmail = "info@helpdesk.example";
            String strMessageBody = String.Empty;
            // This default subject names the call ID; only the ABERTO case replaces it.
            String strSubject = "Foi alterada a situação do chamado " + lngCallServiceID;
            
            String strEmail = String.Empty;
            String strLinkURL = String.Empty;

            // Reloads the call so the status read here is the one ChangeStatus has just saved.
            CallService objCallService = new CallService(lngCallServiceID);
            int udtStatus = objCallService.Status;

            // The case labels are distinct constants; four statuses notify the customer with an
            // encrypted link and three notify the assigned employee with the internal link. Any
            // other status leaves both empty, so the mail goes to DEFAULT_EMAIL with an empty
            // link.
            switch (udtStatus)
            {
                case Constants.CallService.Cliente_Aguardando_Retorno:
                    strEmail = GetCustomerEmail(objCallService);
                    strLinkURL = GetCustomerLink(objCallService);
                    break;

                case Constants.CallService.Em_Atendimento:
                    strEmail = GetCustomerEmail(objCallService);
                    strLinkURL = GetCustomerLink(objCallService);
                    break;

                case Constants.CallService.Aguardando_Autorizacao:
                    strEmail = GetCustomerEmail(objCallService);
                    strLinkURL = GetCustomerLink(objCallService);
                    break;

                case Constants.CallService.Finalizado:
                    strEmail = GetCustomerEmail(objCallService);
                    strLinkURL = GetCustomerLink(objCallService);
                    break;

                case Constants.CallService.ABERTO:
                    strEmail = GetEmployeeEmail(objCallService);
                    strLinkURL = GetEmployeeLink(objCallService);
                    // For a newly opened call, the subject announces a new call and adds the
                    // requester's contact name.
                    strSubject = "Entrada de novo chamado aguardando atendimento. Identificação : " + lngCallServiceID + " Solicitante:  " + objCallService.ContactName;
                    break;

                case Constants.CallService.Cliente_Esperando_Avaliacao:
                    strEmail = GetEmployeeEmail(objCallService);
                    strLinkURL = GetEmployeeLink(objCallService);
                    break;

                case Constants.CallService.Aguardando_Respondente:
                    strEmail = GetEmployeeEmail(objCallService);
                    strLinkURL = GetEmployeeLink(objCallService);
                    break;
            }

            // Covers an unmatched status and a customer call whose stored Email is empty.
            if (strEmail == String.Empty)
            {
                strEmail = DEFAULT_EMAIL;
            }

            // The body shows the status's display name from CALL_SERVICE_STATUS_CONST, the call
            // title and the chosen link.
            strMessageBody = String.Format(" Situação do chamado : {0}\r\n Assunto do chamado  : {1}\r\n\r\n Link de acesso      : {2}\r\n\r\n ATENÇÃO: " +
                " Não responda esse email.  Clique no link acima para interagir com nossos atendentes.\r\n\r\n Att Equipe de Suporte\r\n Caldazo\r\n Helpdesk Services\r\n\r\n" +
                "                        ",
                Constants.CALL_SERVICE_STATUS_CONST.GetNameByValue(objCallService.Status), objCallService.Title, strLinkURL);

            // Callers save the status before calling here, so the saved change stands whatever
            // happens during sending.
            EmailSender.Send(strEmail, strFromEmail, strSubject, strMessageBody);
        }

        /// <summary>
        /// Retorna o eamil do cliente.
        /// </summary>
        /// <param name="objCallService"></param>
        /// <returns></returns>
        private String GetCustomerEmail(CallService objCallService)
        {
            // Returns the contact email stored on the call, not the customer record's email;
            // GetCustomerLink uses the customer record's email instead.
            return objCallService.Email;
        }

        /// <summary>
        /// Retona o email do empregado.
        /// </summary>
        /// <param name="objCallService"></param>
        /// <returns></returns>
        private String GetEmployeeEmail(CallService objCallService)
        {
            // Unassigned calls (EmployeeID 0 or DEFAULT_CALLMAN) have no employee to load, so they
            // go to the fallback address.
            if (objCallService.EmployeeID <= 0)
            {
                return DEFAULT_EMAIL;
            }

            // If the loaded employee's Email is empty, SendEmailNotification's own fallback
            // applies.
            Employee objEmployee = new Employee(objCallService.EmployeeID);

            return objEmployee.Email;            
        }

        /// <summary>
        /// Pega o link para o cliente.
        /// </summary>
        /// <param name="objCallService"></param>
        /// <returns></returns>
        private String GetCustomerLink(CallService objCallService)
        {
            // Builds the key by packing the customer record's Email, the LicenseID and the call ID
            // into name/value pairs. It serialises them with Util.Convert.CollectionToString,
            // encrypts the result with Constants.PUBLIC_KEY and URL-encodes it, so any page
            // reading the key must undo those steps with the same key.
            NameValueCollection objParameters = new NameValueCollection();
            Customer objCustomer = new Customer(objCallService.CustomerID);

            objParameters["Email"] = objCustomer.Email;
            objParameters["LicenseID"] = objCallService.LicenseID.ToString();
            objParameters["CallServiceID"] = objCallService.ID.ToString();

            // UrlEncode escapes characters of the encrypted text that would otherwise break the
            // query string.
            String strKey = System.Web.HttpUtility.UrlEncode( RijnDaelEncryption.Encrypt(Util.Convert.CollectionToString(objParameters, false), Constants.PUBLIC_KEY));

            return "http://www.helpdesk.example/Ore/Customer/CallService/Default.aspx?key=" + strKey;
        }

        /// <summary>
        /// Retorna o link para o empregado.
        /// </summary>
        /// <param name="objCallService"></param>
        /// <returns></returns>
        private String GetEmployeeLink(CallService objCallService)
        {
            // The internal link carries the plain call ID, with no encryption.
            return "http://www.helpdesk.example/Ore/Control/CallService/Default.aspx?CallServID=" + objCallService.ID;
        }

        /// <summary>
        /// Cria uma chamado de técnicao pelo cliente.
        /// </summary>
        /// <param name="lngLicenseID"></param>
        /// <param name="lngCategoryID"></param>
        /// <param name="strEmail"></param>
        /// <param name="strContactName"></param>
        /// <param name="strContactEmail"></param>
        /// <param name="strTelephone"></param>
        /// <param name="strTitle"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public long CreateNewCustomerCall(long lngLicenseID, long lngCategoryID, string strEmail, String strContactName, String strContactEmail,
            String strTelephone, String strTitle, String strContent, String strDataHide)
        {
            //Login no site caso não haja um serial
            Customer objCustomer = Customer.SelectByEmail(strEmail);

            // With no license, the license ID is set to 0 and the email is checked against
            // existing customers. The code treats an ID of 0 or below as no match and registers a
            // prospect in that case. When a license is given, objCustomer is used as returned,
            // even without a match.
            if (lngLicenseID <= 0)
            {
                lngLicenseID = 0;

                if (objCustomer.ID <= 0)
                {
                    //E-mail inexistende na base de dados. Agradece e marca como prospect.
                    objCustomer = AddProspectCustomer(strEmail, strContactName, strTelephone);

                    SoftwareAvaliation.UpdateCustomer(strEmail, objCustomer.ID);
                }
            }

            // Looks for this customer's existing call in DEFAULT_STATUS of type Teste so it can be
            // reused. If none is found, the returned object has ID <= 0 and is inserted below, so
            // a second submission updates that same record instead of adding another.
            CallService objCallService = CallService.SelectByStatusAndCutommer((int)DEFAULT_STATUS, objCustomer.ID, Constants.CallService.Teste);
            objCallService.ContactName = strContactName;
            objCallService.Email = strContactEmail;
            objCallService.CategoryId = lngCategoryID;

            // On a reused record the original creation date is kept; only a new record
            // (DateTime.MinValue) gets the current time.
            if (objCallService.CreateDate == DateTime.MinValue)
            {
                objCallService.CreateDate = DateTime.Now;
            }

            // The estimate is reset on every submission: a call submitted now is due two days from
            // now.
            objCallService.EstimateFinishDate = DateTime.Now.AddDays(2);
            objCallService.Telephone = strTelephone;
            objCallService.Title = strTitle;
            objCallService.DataHidden = strDataHide;
            objCallService.LicenseID = lngLicenseID;
            objCallService.CustomerID = objCustomer.ID;
            objCallService.MyType = Constants.CallService.Normal;
            // Status and employee are reset to the defaults on every submission, which keeps the
            // record matching the reuse lookup above.
            objCallService.Status = (int)DEFAULT_STATUS;
            objCallService.EmployeeID = DEFAULT_CALLMAN;
            objCallService.Nature = Constants.CallService.Outros;

            // An ID of 0 or below means the lookup found nothing, so the record is inserted;
            // otherwise it is overwritten.
            if (objCallService.ID <= 0)
            {
                objCallService.Insert();
             }
            else
            {
                objCallService.Update();
            }

            // Calls the four-argument AddInteraction as a received message. Non-empty content is
            // stored, and since EmployeeID is DEFAULT_CALLMAN the status goes to ABERTO with an
            // employee-side email if it changed. Empty content only sends a notification for the
            // current status.
            CallServiceController objCallServiceController = new CallServiceController();
            objCallServiceController.AddInteraction(objCallService.ID, strContactName, strContent, Constants.CallService.DIRECTION_RECEIVED);

            // The ID is valid here because Insert or the reused record has set it.
            return objCallService.ID;
        }

        /// <summary>
        /// Cria uma chamada de serviço. Que foi gerado pelo cliente.
        /// Este chamado não tem vinculo com o chamado do empregado geralmente
        /// se trata de licença.
        /// </summary>
        /// <param name="lngLicenseID"></param>
        /// <param name="lngCategoryID"></param>
        /// <param name="strEmail"></param>
        /// <param name="strContactName"></param>
        /// <param name="strContactEmail"></param>
        /// <param name="strTelephone"></param>
        /// <param name="strTitle"></param>
        /// <param name="strContent"></param>
        /// <param name="strDataHide"></param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public void CreateNewEmployeeCall(long lngLicenseID, long lngCategoryID, string strEmail, String strContactName, String strContactEmail,
            String strTelephone, String strTitle, String strContent, String strDataHide, long lngEmployeeID, int intType, int intNature, long lngCompanyID)
        {
            // Uses the same prospect registration as CreateNewCustomerCall when there is no
            // license.
            Customer objCustomer = Customer.SelectByEmail(strEmail);

            if (lngLicenseID <= 0)
            {
                lngLicenseID = 0;

                if (objCustomer.ID <= 0)
                {
                    //E-mail inexistende na base de dados. Agradece e marca como prospect.
                    objCustomer = AddProspectCustomer(strEmail, strContactName, strTelephone);

                    SoftwareAvaliation.UpdateCustomer(strEmail, objCustomer.ID);
                }
            }
            
            // Employee calls are always new records, never reused, and start in Em_Atendimento
            // with the given employee assigned.
            CallService objCallService = new CallService();
            objCallService.ContactName = strContactName;
            objCallService.Email = strContactEmail;
            objCallService.CategoryId = lngCategoryID;
            objCallService.CreateDate = DateTime.Now;
            objCallService.EstimateFinishDate = DateTime.Now.AddDays(2);
            objCallService.Telephone = strTelephone;
            objCallService.Title = strTitle;
            objCallService.DataHidden = strDataHide;
            objCallService.LicenseID = lngLicenseID;
            objCallService.CustomerID = objCustomer.ID;
            objCallService.MyType = intType;
            objCallService.Nature = intNature;
            objCallService.CompanyID = lngCompanyID;
            objCallService.Status = Constants.CallService.Em_Atendimento;
            objCallService.EmployeeID = lngEmployeeID;

            // Inserted before AddInteraction, which reloads the call by its ID.
            objCallService.Insert();

            CallServiceController objCallServiceController = new CallServiceController();
            // Authored under the employee's name as a sent message. Passing the same employee and
            // status that were just stored means empty content gets no change notes, and
            // UpdateData's ChangeStatus call finds nothing to change.
            objCallServiceController.AddInteraction(objCallService.ID, (new Employee(lngEmployeeID)).Name, strContent
                , Constants.CallService.DIRECTION_SENT, objCallService.EmployeeID,objCallService.Status);
        }

        /// <summary>
        /// Altera a situação do calso de serviço.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        public Boolean ChangeStatus(long lngCallServiceID, int udtStatus)
        {
            // This overload always sends the notification when the status changes.
            return ChangeStatus(lngCallServiceID, udtStatus, true);
        }

        /// <summary>
        /// Altera a situação do calso de serviço.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        public Boolean ChangeStatus(long lngCallServiceID, int udtStatus, Boolean blnSendEmail)
        {
            CallService objCallService = new CallService(lngCallServiceID);

            // FinishDate is set for Finalizado or Cliente_Esperando_Avaliacao, but it is saved
            // only if the status actually changes below.
            if ((udtStatus == Constants.CallService.Finalizado) || (udtStatus == Constants.CallService.Cliente_Esperando_Avaliacao)) 
                objCallService.FinishDate = DateTime.Now;

            // Requesting the current status saves nothing, sends nothing and returns false;
            // callers use the true result to decide whether to notify.
            if (udtStatus != objCallService.Status)
            {
                objCallService.Status = udtStatus;
                objCallService.Update();

                // Passing false lets AddInteraction send one combined notification at its end.
                if (blnSendEmail)
                {
                    SendEmailNotification(lngCallServiceID);
                }

                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Indica se é o lado do cliente.
        /// </summary>
        /// <param name="CustomerParameter"></param>
        /// <returns></returns>
        public static bool IsCustomerSide(Object CustomerParameter)
        {
            // Any non-null object, including an empty string, counts as the customer side;
            // ReferenceEquals avoids any overloaded equality operator.
            if (ReferenceEquals(CustomerParameter, null))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Atualiza os dados do chamado.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        /// <param name="strTitle"></param>
        /// <param name="strContactName"></param>
        /// <param name="strContactEmail"></param>
        /// <param name="strTelephone"></param>
        public void UpdateData(long lngCallServiceID, String strTitle, String strContactName, String strContactEmail, String strTelephone)
        {
            // Overwrites only these four fields; the other values are saved back as loaded.
            CallService objCallService = new CallService(lngCallServiceID);
            objCallService.ContactName = strContactName;
            objCallService.Email = strContactEmail;
            objCallService.Telephone = strTelephone;
            objCallService.Title = strTitle;
            objCallService.Update();
        }

        /// <summary>
        /// Atualiza os dados da chama devido alguma interação.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        /// <param name="lngEmployeeID"></param>
        /// <param name="intStatus"></param>
        public void UpdateData(long lngCallServiceID, long lngEmployeeID, int intStatus)
        {
            CallService objCallService = new CallService(lngCallServiceID);

            // Only a positive ID replaces the assignment, so 0 or DEFAULT_CALLMAN keeps the
            // current employee.
            if (lngEmployeeID > 0)
            {
                objCallService.EmployeeID = lngEmployeeID;  
            }

            objCallService.Update();
            // Runs after the employee is saved, and sends its own email if intStatus differs from
            // the stored status.
            ChangeStatus(lngCallServiceID, intStatus);
        }

        /// <summary>
        /// Adiciona uma interação no chamado.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        /// <param name="strAuthor"></param>
        /// <param name="strContent"></param>
        /// <param name="udtDirection"></param>
        /// <param name="lngEmployee"></param>
        /// <param name="intStatus"></param>
        public void AddInteraction(long lngCallServiceID, String strAuthor, String strContent, int udtDirection, long lngEmployee, int intStatus)
        {
            // Loaded before any change, so the comparisons below are against the state before this
            // interaction.
            CallService objCallService = new CallService(lngCallServiceID);
            CallInteraction objCallInteraction = new CallInteraction();

            // Gathers the reasons to notify, so the email goes out once at the end rather than
            // from each step.
            Boolean blnSendEmail = false;

            // Generated notes are added only when the caller gave no text: one for a different
            // positive employee (named), one for a different status (by display name).
            if (strContent == String.Empty)
            {
                if ((lngEmployee != objCallService.EmployeeID) && (lngEmployee > 0) )
                {
                    strContent += "\nFoi alterado o responsável pelo atendimento. Responsável atual :"+
                        (new Employee(lngEmployee)).Name;
                    blnSendEmail = true;
                }

                if (intStatus != objCallService.Status)
                {
                    strContent += "\nFoi alterada a situação do atendimento. Situação atual :"+ 
                        Constants.CALL_SERVICE_STATUS_CONST.GetNameByValue(intStatus);
                    blnSendEmail = true;
                }
            }


            // A Finalizado status always adds this note, even when text was given.
            if (intStatus == Constants.CallService.Finalizado)
            {
                strContent += "\nO chamado foi finalizado pelo Sistema";
                blnSendEmail = true;
            }


            objCallInteraction.CallServiceId = lngCallServiceID;
            objCallInteraction.Content = strContent;
            objCallInteraction.Author = strAuthor;
            objCallInteraction.Date = DateTime.Now;
            objCallInteraction.Direction = udtDirection;
            objCallInteraction.Insert();

            // A received message moves the call to Aguardando_Respondente when the lngEmployee
            // argument is positive, otherwise to ABERTO, without its own email. Here the argument
            // decides, not the stored EmployeeID.
            if (udtDirection == Constants.CallService.DIRECTION_RECEIVED)
            {
                if (lngEmployee > 0)
                {
                    if (ChangeStatus(lngCallServiceID, Constants.CallService.Aguardando_Respondente, false))
                    {
                        blnSendEmail = true;
                    }
                }
                else
                {
                    if (ChangeStatus(lngCallServiceID, Constants.CallService.ABERTO, false))
                    {
                        blnSendEmail = true;
                    }
                }
            }
            // Applies lngEmployee and intStatus after the direction-based change, so intStatus is
            // what ends up stored; its ChangeStatus call emails by itself whenever it changes the
            // status.
            UpdateData(lngCallServiceID, lngEmployee, intStatus);

            if (blnSendEmail)
            {
                // The notification reloads the call and reports the status stored after all the
                // steps above.
                SendEmailNotification(lngCallServiceID);
            }

        }

        /// <summary>
        /// Adiciona uma interação no chamado.
        /// </summary>
        /// <param name="lngCallServiceID"></param>
        /// <param name="strAuthor"></param>
        /// <param name="strContent"></param>
        public void AddInteraction(long lngCallServiceID, String strAuthor, String strContent, int udtDirection)
        {
            // Empty content stores nothing and only notifies about the current status, then exits
            // before any status change.
            if (strContent == String.Empty)
            {
                //Trata-se de uma alteração de status faz a notificação.
                SendEmailNotification(lngCallServiceID);
                return;
            }

            CallInteraction objCallInteraction = new CallInteraction();
            objCallInteraction.CallServiceId = lngCallServiceID;
            objCallInteraction.Content = strContent;
            objCallInteraction.Author = strAuthor;
            objCallInteraction.Date = DateTime.Now;
            objCallInteraction.Direction = udtDirection;
            objCallInteraction.Insert();

            // Reloaded after the insert; unlike the six-argument overload, the stored EmployeeID
            // decides the new status, and ChangeStatus emails if it changes.
            CallService objCallService = new CallService(lngCallServiceID);
            if (udtDirection == Constants.CallService.DIRECTION_RECEIVED)
            {
                if (objCallService.EmployeeID > 0)
                {
                    ChangeStatus(lngCallServiceID, Constants.CallService.Aguardando_Respondente);
                }
                else
                {
                    ChangeStatus(lngCallServiceID, Constants.CallService.ABERTO);
                }
            }
        }

        /// <summary>
        /// Atualiza os dados gerados em um chamado.
        /// </summary>
        /// <param name="lngCallID"></param>
        /// <param name="strDataHide"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public long UpdateCustomerCall(long lngCallID, String strDataHide)
        {
            // Only DataHidden is replaced; the returned ID is that of the loaded record.
            CallService objCallService = new CallService(lngCallID);

            objCallService.DataHidden = strDataHide;
            objCallService.Update();

            return objCallService.ID;
        }

        public DataSet GetWaitingCustomerCalls(string email, long licenseId)
        {
            // Resolves the customer by email, then searches with empty text, DEFAULT_STATUS, the
            // value 30, that customer's ID and the license.
            Customer objCustomer = Customer.SelectByEmail(email);

            DataSet objDataSet = CallService.SelectByFindCustomer("",  (int)CallServiceController.DEFAULT_STATUS,  30, objCustomer.ID , licenseId);

            return objDataSet;
        }
    }
}
