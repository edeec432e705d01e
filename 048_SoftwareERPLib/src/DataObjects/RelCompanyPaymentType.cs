/*
 * Maps the rel_company_paymant_type link table, which pairs a company with a payment type, onto
 * typed properties. It provides static lookups and save wrappers for data-bound pages. Properties
 * read and write columns through the base DataObject indexer with no DBNull handling. Typed
 * lookups fill a List through SelectInternal on a fresh instance, and the search and per-company
 * listing return DataSets from SoftwareErpDataObjectRow.DataSource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [System.ComponentModel.DataObject]
    public class RelCompanyPaymentType : DataObject
    {
        /// <summary>
        /// Binds the instance to the REL_COMPANY_PAYMANT_TYPE table; CreateNew and every typed
        /// lookup build on this constructor.
        /// </summary>
        public RelCompanyPaymentType() : base("REL_COMPANY_PAYMANT_TYPE", null) { }

        public long ID
        {
            // None of the three properties checks for DBNull, so reading a null column makes
            // Convert.ToInt64 throw InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        public long CompanyID
        {
            get { return Convert.ToInt64(this["company_id"]); }
            set { this["company_id"] = value; }
        }

        public long PaymentTypeID
        {
            get { return Convert.ToInt64(this["paymant_type_id"]); }
            set { this["paymant_type_id"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new RelCompanyPaymentType();
        }

        /// <summary>
        /// ID is the only read-only and primary-key field.
        /// </summary>
        protected override string[] ReadOnlyFields { get { return new String[] { "ID" }; } }
        protected override string[] PrimaryKeyFields { get { return new String[] { "ID" }; } }

        #region CRUD
        /// <summary>
        /// Consulta tudo da tabela
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectAll()
        {
            DataSet ds = SoftwareErpDataObjectRow.DataSource("select * from rel_company_paymant_type");
            return ds;
        }

        /// <summary>
        /// Retorna pelo id passado
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<RelCompanyPaymentType> SelectByID(long lngID)
        {
            String strSQL = "select * from rel_company_paymant_type where id=?";
            // The as cast yields null instead of throwing if SelectInternal returns anything but a
            // List<RelCompanyPaymentType>.
            return new RelCompanyPaymentType().SelectInternal(new List<RelCompanyPaymentType>(), strSQL, lngID) as List<RelCompanyPaymentType>;
        }
        /// <summary>
        /// Retorna um relacionamento por id
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<RelCompanyPaymentType> SelectByObject(Object objRelCompanyPaymentType)
        {
            String strSQL = "select * from rel_company_paymant_type where id=?";
            // The key passes through Convert.ToInt64, so a numeric string works and null becomes
            // id 0.
            return new RelCompanyPaymentType().SelectInternal(new List<RelCompanyPaymentType>(), strSQL, Convert.ToInt64(objRelCompanyPaymentType)) as List<RelCompanyPaymentType>;
        }

        /// <summary>
        /// procura pelo nome do produto
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            String[] Columns = new String[] { "prod.name" };
            string hSqlCommand = "select prod.name as product_name, rpp.* from rel_company_paymant_type rpp inner join product prod on(prod.id = rpp.product_id) inner join purchase purc on(purc.id = rpp.purchase_id) where " + SQLFormat.SuperLike(Columns, strFindExpression);
            hSqlCommand += " order by prod.name ";
            return SoftwareErpDataObjectRow.DataSource(hSqlCommand);
        }

        /// <summary>
        /// Seleciona o relacionamento entre empresa e tipo de pagamento
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByCompanyID(long lngCompanyID)
        {
            // Joins each link to its payment type and aliases the ids as CompanyID and
            // PaymentTypeID, the same names as this class's properties. The inner join drops links
            // whose payment type is missing, and rows come back in payment type id order.
            String strSQL = @"select r.id,p.description as paymant_type_description,
                              p.url_logo , p.string_config,
                              r.company_id as CompanyID,r.paymant_type_id as PaymentTypeID
                              from rel_company_paymant_type r inner join paymant_type p on ( p.id=r.paymant_type_id )
                              where company_id=?  
                              order by p.id ";

            // Only the company id is bound, to the single ? placeholder.
            return SoftwareErpDataObjectRow.DataSource(strSQL, lngCompanyID);
        }

        /// <summary>
        /// Atualiza o relacionamento empresa/tipo de pagamento
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, false)]
        public static void Update(RelCompanyPaymentType objRelCompanyPaymentType)
        {
            // Unlike the Receivable wrappers, these save wrappers return nothing; callers keep
            // their own reference to the object.
            objRelCompanyPaymentType.Update();
        }

        /// <summary>
        /// Cadastra o relacionamento empresa/tipo de pagamento
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static void Insert(RelCompanyPaymentType objRelCompanyPaymentType)
        {
            objRelCompanyPaymentType.Insert();
        }

        /// <summary>
        /// Deleta o relacionamento empresa/tipo de pagamento
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(RelCompanyPaymentType objRelCompanyPaymentType)
        {
            objRelCompanyPaymentType.Delete();
        }
        #endregion
    }
}
