/*
 * Gathers the fixed codes used across the library: enums and int constant classes for document,
 * purchase, receivable, customer, expiration, license, product and call codes, plus a few static
 * settings strings. Each group that has display text is also held in a static readonly
 * ConstantsList that pairs a label with the numeric value; these lists are built once, when the
 * type is initialized. The instance Get methods are marked for data-source binding and return
 * those lists' name/value pairs. GetCallServiceStatusNameByInt is static and turns a stored call
 * status number back into its label.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TalnoZa;
namespace SoftwareERP.Lib
{
    using NameValue = TalnoZa.ConstantsList.NameValue;
    /// <summary>
    /// The DataObject attribute lets ASP.NET data-source designers list this class, and they offer
    /// the methods marked with DataObjectMethod Select below.
    /// </summary>
    [DataObject]
    public class Constants
    {
        #region consts
        /// <summary>
        /// These three are static and not readonly, so any code can reassign them at run time and
        /// every later reader sees the new value.
        /// </summary>
        public static string PUBLIC_KEY = "YOUR_PUBLIC_KEY_";
        public static string CSTR_CRYPTO_KEY = "YOUR_CRYPTO_KEY_";
        public static string CSTR_ORE_DOMAIN = "www.erp-vendor.example/ore";
        /// <summary>
        /// -1 lies outside every code defined below, since all of those are zero or above.
        /// PurchasePaypal.SelectByFind uses the same -1 to mean no status filter.
        /// </summary>
        public const int NONE = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// ObjectDataSource creates an instance through this constructor before it calls the
        /// instance Get methods, so it must stay public and parameterless.
        /// </summary>
        public Constants() { }
        #endregion

        #region Enumerators
        /// <summary>
        /// The values start at 1, so default(EnumDocumentType), which is 0, matches no named
        /// member.
        /// </summary>
        public enum EnumDocumentType { CPF = 1, CNPJ = 2 }

        /// <summary>
        /// The values jump from 1 to 10. CUSTOMER_STATUS_CONST gives a label to all three.
        /// </summary>
        public enum EnumCustomerStatus
        {
            NORMAL = 0,
            PROSPECT = 1,
            EMPLOYEE = 10
        }

        /// <summary>
        /// This enum shares 0, 2, 3, 4, 5 and 99 with EnumReceivableStatus, and the same number has
        /// the same member name in both. Only this enum has Visanet. PURCHASE_STATUS_CONST lists
        /// five members and leaves NENHUM and Visanet without a label.
        /// </summary>
        public enum EnumPurchaseStatus
        {
            AGUARDANDO_PAGAMENTO = 0,
            PAGO = 2,
            CANCELADO = 3,
            DESISTENCIA = 4,
            EM_NEGOCIACAO = 5,
            NENHUM = 99,
            // Visanet (a card payment in progress) takes the unused number 1.
            Visanet = 1
        }

        public enum EnumReceivableStatus
        {
            AGUARDANDO_PAGAMENTO = 0,
            PAGO = 2,
            CANCELADO = 3,
            DESISTENCIA = 4,
            EM_NEGOCIACAO = 5,
            NENHUM = 99
        }

        public enum EnumExpirationStatus
        {
            EXPIRADO = 0,
            ULTIMOS_DIAS = 1,
            ULTIMO_MES = 2,
            RENOVADO = 3
        }


        /// <summary>
        /// SERVICE is 100 here, while EnumPurchaseType.SERVICO is 1, so a product type and a
        /// purchase type cannot be swapped by number.
        /// </summary>
        public enum EnumProductType
        {
            LICENSE = 0,
            ACCESSION = 1,
            PHYSICAL_PRODUCT = 2,
            OTHER_PRODUCTS = 3,
            SERVICE = 100
        }

        /// <summary>
        /// These are the same numbers as the CallServiceDirection const class, which the
        /// CallService aliases read.
        /// </summary>
        public enum EnumCallServiceDirection
        {
            CUSTOMER_EMPLOYEE = 1,
            EMPLOYEE_CUSTOMER = 2
        }

        /// <summary>
        /// The FINISH_ members take 11 to 13, apart from the 0 to 3 run, so a test such as value
        /// &gt;= 11 picks out exactly those three.
        /// </summary>
        public enum EnumCallServiceStatus
        {
            WAITING = 0, ANALYZE = 1, WAITING_CUSTOMER = 2, WAITING_OPERATOR = 3,
            FINISH_BY_SYSTEM = 11,  FINISH_BY_CUSTOMER = 12, FINISH_BY_OPERATOR = 13
        }

        /// <summary>
        /// These are int copies of EnumCallServiceStatus that need no cast in switch cases or const
        /// expressions. Their numbers must stay equal to the enum's: CALL_SERVICE_STATUS_CONST is
        /// built from the enum, while the CallService aliases come from this class.
        /// </summary>
        public class CallServiceStatus
        {
            public const int WAITING = 0;
            public const int ANALYZE = 1;
            public const int WAITING_CUSTOMER = 2;
            public const int WAITING_OPERATOR = 3;
            public const int FINISH_BY_SYSTEM = 11;
            public const int FINISH_BY_CUSTOMER = 12;
            public const int FINISH_BY_OPERATOR = 13;
        }

        public enum EnumPurchaseType
        {
            PRODUTO = 0, SERVICO = 1
        }

        /// <summary>
        /// The input types run from 1 to 5. CALL_SERVICE_TYPE_CONST labels CHAT, EMAIL, TELEPHONE
        /// and USE_PROBLEM plus a Nenhum entry of 0, and gives PAGE (5) no label.
        /// </summary>
        public class CallServiceInputType
        {
            public const int NONE = 0;
            public const int USE_PROBLEM = 1;
            public const int EMAIL = 2;
            public const int TELEPHONE = 3;
            public const int CHAT = 4;
            public const int PAGE = 5;
        }

        public class CallServiceNature
        {
            public const int SUPPORT = 0;
            public const int COMMERCIAL = 1;
        }

        /// <summary>
        /// Unlike the sibling classes, these are static int fields rather than const, so they can
        /// be changed at run time. LICENSE_STATUS_CONST keeps the values they held when it was
        /// built, because ints are passed by value.
        /// </summary>
        public class LicenseStatus
        {
            public LicenseStatus()
            {
            }

            public static int NORMAL = 0;
            public static int DISABLE = 1;
        }

        public class CallServiceDirection
        {
            public const int CUSTOMER_EMPLOYEE = 1;
            public const int EMPLOYEE_CUSTOMER = 2;
        }

        /// <summary>
        /// Older names of the call statuses, directions, type and nature, used by
        /// CallServiceController.
        /// </summary>
        public class CallService
        {
            /// <summary>
            /// Each alias takes its number from the const classes above: ABERTO is 0,
            /// Em_Atendimento is 1, and so on up to Cliente_Aguardando_Retorno at 13. Changing
            /// CallServiceStatus changes these aliases too.
            /// </summary>
            public const int ABERTO = CallServiceStatus.WAITING, Em_Atendimento = CallServiceStatus.ANALYZE;
            public const int Aguardando_Autorizacao = CallServiceStatus.WAITING_CUSTOMER, Aguardando_Respondente = CallServiceStatus.WAITING_OPERATOR;
            public const int Finalizado = CallServiceStatus.FINISH_BY_SYSTEM, Cliente_Esperando_Avaliacao = CallServiceStatus.FINISH_BY_CUSTOMER;
            public const int Cliente_Aguardando_Retorno = CallServiceStatus.FINISH_BY_OPERATOR;
            public const int DIRECTION_RECEIVED = CallServiceDirection.CUSTOMER_EMPLOYEE, DIRECTION_SENT = CallServiceDirection.EMPLOYEE_CUSTOMER;
            /// <summary>
            /// Normal, Teste and Outros all resolve to 0, so a comparison against them cannot tell
            /// the three apart.
            /// </summary>
            public const int Normal = CallServiceInputType.NONE, Teste = CallServiceNature.SUPPORT, Outros = CallServiceNature.SUPPORT;
        }

        public class CallServiceUrl
        {
            public const string CustomerURL = "http://www.erp-vendor.example/Ore/Customer/";
            public const string ControlURL = "http://www.erp-vendor.example/Ore/Control/";
        }
        #endregion

        #region Constants lists
        /// <summary>
        /// Every entry casts its enum member to int, so the list holds plain numbers, the same ones
        /// the int const classes use.
        /// </summary>
        public static readonly ConstantsList DOCUMENT_TYPE_CONST = new ConstantsList(
            new ConstantsList.NameValue("CPF", (int)EnumDocumentType.CPF),
            new ConstantsList.NameValue("CNPJ", (int)EnumDocumentType.CNPJ));

        public static readonly ConstantsList PURCHASE_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Aguardando pagamento", (int)EnumPurchaseStatus.AGUARDANDO_PAGAMENTO),
            new ConstantsList.NameValue("Pago", (int)EnumPurchaseStatus.PAGO),
            new ConstantsList.NameValue("Cancelado", (int)EnumPurchaseStatus.CANCELADO),
            new ConstantsList.NameValue("Desistência", (int)EnumPurchaseStatus.DESISTENCIA),
            new ConstantsList.NameValue("Em negociação", (int)EnumPurchaseStatus.EM_NEGOCIACAO));

        public static readonly ConstantsList RECEIVABLE_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Aguardando pagamento", (int)EnumReceivableStatus.AGUARDANDO_PAGAMENTO),
            new ConstantsList.NameValue("Pago", (int)EnumReceivableStatus.PAGO),
            new ConstantsList.NameValue("Cancelado", (int)EnumReceivableStatus.CANCELADO),
            new ConstantsList.NameValue("Desistência", (int)EnumReceivableStatus.DESISTENCIA),
            new ConstantsList.NameValue("Em negociação", (int)EnumReceivableStatus.EM_NEGOCIACAO));

        public static readonly ConstantsList CALL_SERVICE_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Aguardando", (int)EnumCallServiceStatus.WAITING),
            new ConstantsList.NameValue("Analise", (int)EnumCallServiceStatus.ANALYZE),
            new ConstantsList.NameValue("Aguardando cliente", (int)EnumCallServiceStatus.WAITING_CUSTOMER),
            new ConstantsList.NameValue("Aguardando atendente", (int)EnumCallServiceStatus.WAITING_OPERATOR),
            new ConstantsList.NameValue("Finalizado pelo sistema", (int)EnumCallServiceStatus.FINISH_BY_SYSTEM),
            new ConstantsList.NameValue("Finalizado pelo cliente", (int)EnumCallServiceStatus.FINISH_BY_CUSTOMER),
            new ConstantsList.NameValue("Finalizado pelo operador", (int)EnumCallServiceStatus.FINISH_BY_OPERATOR));

        /// <summary>
        /// The Nenhum entry takes EnumCallServiceStatus.WAITING, whose value 0 equals
        /// CallServiceInputType.NONE.
        /// </summary>
        public static readonly ConstantsList CALL_SERVICE_TYPE_CONST = new ConstantsList(
            new ConstantsList.NameValue("Chat", Constants.CallServiceInputType.CHAT),
            new ConstantsList.NameValue("Email", Constants.CallServiceInputType.EMAIL),
            new ConstantsList.NameValue("Telefone", Constants.CallServiceInputType.TELEPHONE),
            new ConstantsList.NameValue("Problema de Uso", Constants.CallServiceInputType.USE_PROBLEM),
            new ConstantsList.NameValue("Nenhum", (int)EnumCallServiceStatus.WAITING));

        /// <summary>
        /// These entries take 0 and 1 from EnumCallServiceStatus, the same numbers as
        /// CallServiceNature.SUPPORT and COMMERCIAL.
        /// </summary>
        public static readonly ConstantsList CALL_SERVICE_NATURE_CONST = new ConstantsList(
            new ConstantsList.NameValue("Suporte", (int)EnumCallServiceStatus.WAITING),
            new ConstantsList.NameValue("Comercial", (int)EnumCallServiceStatus.ANALYZE));

        public static readonly ConstantsList CUSTOMER_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Normal", (int)EnumCustomerStatus.NORMAL),
            new ConstantsList.NameValue("Prospecto", (int)EnumCustomerStatus.PROSPECT),
            new ConstantsList.NameValue("Funcionário", (int)EnumCustomerStatus.EMPLOYEE));

        public static readonly ConstantsList EXPIRATION_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Expirado", (int)EnumExpirationStatus.EXPIRADO),
            new ConstantsList.NameValue("Ultimos dias", (int)EnumExpirationStatus.ULTIMOS_DIAS),
            new ConstantsList.NameValue("Ultimo mês", (int)EnumExpirationStatus.ULTIMO_MES),
            new ConstantsList.NameValue("Renovado", (int)EnumExpirationStatus.RENOVADO));

        public static readonly ConstantsList LICENSE_STATUS_CONST = new ConstantsList(
            new ConstantsList.NameValue("Normal", LicenseStatus.NORMAL),
            new ConstantsList.NameValue("Fora de uso", LicenseStatus.DISABLE));

        public static readonly ConstantsList CALL_SERVICE_DIRECTION_CONST = new ConstantsList(
            new ConstantsList.NameValue("Cliente/Empresa",CallServiceDirection.CUSTOMER_EMPLOYEE),
            new ConstantsList.NameValue("Empresa/Cliente",CallServiceDirection.EMPLOYEE_CUSTOMER));

        public static readonly ConstantsList PRODUCT_TYPE_CONST = new ConstantsList(
            new ConstantsList.NameValue("Licença", (int)EnumProductType.LICENSE),
            new ConstantsList.NameValue("Adesão", (int)EnumProductType.ACCESSION),
            new ConstantsList.NameValue("Produto Físico", (int)EnumProductType.PHYSICAL_PRODUCT),
            new ConstantsList.NameValue("Outros Produtos", (int)EnumProductType.OTHER_PRODUCTS),
            new ConstantsList.NameValue("Serviço", (int)EnumProductType.SERVICE));

        public static readonly ConstantsList PURCHASE_TYPE_CONST = new ConstantsList(
            new ConstantsList.NameValue("Produto", (int)EnumPurchaseType.PRODUTO),
            new ConstantsList.NameValue("Serviço", (int)EnumPurchaseType.SERVICO));
        #endregion

        #region Public methods
        /// <summary>
        /// Like the other Select methods here, this uses no instance state and only returns what
        /// GetNameValues builds from the static list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetDocumentType()
        {
            return DOCUMENT_TYPE_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetPurchaseStatus()
        {
            return PURCHASE_STATUS_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetReceivableStatus()
        {
            return RECEIVABLE_STATUS_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetCallServiceStatus()
        {
            return CALL_SERVICE_STATUS_CONST.GetNameValues();
        }

        /// <summary>
        /// The method is static, so callers need no Constants instance. It scans the list's values,
        /// converts each to int and, on a match, asks the list for that value's label. For example,
        /// 12 matches the FINISH_BY_CUSTOMER entry. A number with no entry, such as 4, falls
        /// through to the fixed text Erro.
        /// </summary>
        public static string GetCallServiceStatusNameByInt(int intEnumCallService)
        {
            ConstantsList cslCallServiceStatus = CALL_SERVICE_STATUS_CONST;

            foreach (object objCallServieStatus in cslCallServiceStatus.Values)
            {
                if (intEnumCallService == (int)objCallServieStatus)
                {
                    return cslCallServiceStatus.GetNameByValue(objCallServieStatus);
                }
            }
            return "Erro";
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetCallServiceTypes()
        {
            return CALL_SERVICE_TYPE_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetCallServiceNatures()
        {
            return CALL_SERVICE_NATURE_CONST.GetNameValues();
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetCustomerStatus()
        {
            return CUSTOMER_STATUS_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetExpirationStatus()
        {
            return EXPIRATION_STATUS_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetLicenseStatus()
        {
            return LICENSE_STATUS_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetCallServiceDirection()
        {
            return CALL_SERVICE_DIRECTION_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetProductType()
        {
            return PRODUCT_TYPE_CONST.GetNameValues();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<NameValue> GetPurchaseType()
        {
            return PURCHASE_TYPE_CONST.GetNameValues();
        }
        #endregion

    }
}
