using System;
using System.Collections;
using System.Collections.Generic;
using ControlsLib.Speedometer;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Bridevan.Biblioteca.DatabaseLib.Log
{
    /// <summary>
    /// Biblioteca que gera um log de todas as alterações,
    /// inserts e deletes de uma tabela
    /// </summary>
    public class LogCreated
    {
        /// <summary>
        /// This is static, so setting blnOn on any instance turns logging on or off for every
        /// instance in the process. It is off by default.
        /// </summary>
        public static bool mblnOn = false;

        public bool blnOn
        {
            set
            {
                mblnOn = value;
            }
        }

        /// <summary>
        /// Acessa o diretorio do Log e retorna ele
        /// </summary>
        /// <returns></returns>
        private string CreatedDirectory
        {
            get
            {
                // The path is concatenated without a separator, so the folder lands inside the
                // application folder only when BaseDirectory ends in one. The folder is created on
                // any access where it is missing.
                string strPath = System.AppDomain.CurrentDomain.BaseDirectory + "Log";

                if (!System.IO.Directory.Exists(strPath))
                {
                    System.IO.Directory.CreateDirectory(strPath);
                }

                return strPath;
            }
        }

        /// <summary>
        /// Cria um novo arquivo de log no diretorio encontrado na
        /// propriedade CreatedDirectory, caso esse arquivo não exista
        /// ele o cria e retorna o caminho
        /// </summary>
        /// <returns></returns>
        private string CreatedPath
        {
            get
            {
                string strPathName;

                // One file per local calendar day, named yyyy.MM.dd_log.txt.
                strPathName = @DateTime.Now.Date.ToString("yyyy.MM.dd") + "_log.txt";

                return CreatedDirectory + "\\" + strPathName;
            }
        }

        /// <summary>
        /// Gera o log de alteração de uma determinada tabela
        /// </summary>
        /// <param name="iMode"></param>
        /// <param name="strTableName"></param>
        /// <param name="objFieldsHash"></param>
        /// <param name="strPrimaryKeyName"></param>
        /// <param name="ReadOnlyFields"></param>
        public void LogGenerator(Int32 iMode, string strTableName, Hashtable objFieldsHash, string strPrimaryKeyName, string[] ReadOnlyFields)
        {
            if (mblnOn)
            {

                // Only mode 2 writes anything. A line reads like
                // "DELETE;DATE_TIME;<now>;TABLE;ITEM;FIELDS;ID;7;NAME;abc;".
                if (iMode == 2)
                {
                    strPrimaryKeyName = strPrimaryKeyName.ToLower();
                    ExecuteSpeedometer objSpeedometer = new ExecuteSpeedometer("##LogCreated.UpdateLOG##");



                    objSpeedometer.SetStart();

                    // The file is opened in append mode on each call and closed at the end.
                    System.IO.StreamWriter objStream = new System.IO.StreamWriter(CreatedPath, true);

                    if (iMode == 0)
                    {
                        objStream.Write("INSERT;");
                    }
                    else if (iMode == 1)
                    {
                        objStream.Write("ALTER;");
                    }
                    else if (iMode == 2)
                    {
                        objStream.Write("DELETE;");
                    }

                    // The timestamp uses the current culture's format.
                    objStream.Write("DATE_TIME;" + DateTime.Now.ToString() + ";TABLE;" + strTableName + ";");

                    List<DataObjectRow> drTable_Old = new List<DataObjectRow>();
                    if (iMode == 1)
                    {
                        string strSQL = "SELECT * FROM " + strTableName +
                            " WHERE " + strPrimaryKeyName + " = ? ";

                        drTable_Old = DataObjectRow.Select(strSQL, objFieldsHash[strPrimaryKeyName]);
                    }

                    objStream.Write("FIELDS;");
                    // Hashtable order is not defined, so field order can differ between lines.
                    foreach (string strKey in objFieldsHash.Keys)
                    {
                        if (!(IsReadOnlyField(strKey, ReadOnlyFields, strPrimaryKeyName)))
                        {
                            object objValue = (objFieldsHash[strKey]);
                            // Null values are left out together with their name. DBNull writes an
                            // empty value.
                            if (!object.ReferenceEquals(objValue, null))
                            {
                                string strValue = objValue.ToString();

                                //SET FIELD NAME
                                objStream.Write(strKey + ";");
                                if (iMode == 1)
                                {
                                    foreach (DataObjectRow drX in drTable_Old)
                                    {
                                        //SET FIELD OLD VALUE
                                        objStream.Write(drX[strKey].ToString() + ";");
                                    }
                                }

                                //SET FIELD VALUE
                                objStream.Write(strValue + ";");
                            }
                        }
                    }

                    objStream.WriteLine("");
                    objStream.Close();

                    objSpeedometer.SetEnd();
                    objSpeedometer.Print();
                }
            }

        }

        /// <summary>
        /// Verifica se o campo é read only ou não
        /// </summary>
        /// <param name="strField"></param>
        /// <param name="ReadOnlyFields"></param>
        /// <param name="strPrimaryKeyName"></param>
        /// <returns></returns>
        private bool IsReadOnlyField(string strField, string[] ReadOnlyFields, string strPrimaryKeyName)
        {
            // An empty ReadOnlyFields marks nothing read-only, and a null one throws here. The
            // primary key is never read-only, and all comparisons ignore case.
            foreach (string strReadOnlyField in ReadOnlyFields)
            {
                //Caso não seja chave primária
                if (strField.ToLower() == strPrimaryKeyName.ToLower()) //devido a mudancas no sistema
                {
                    return false;
                }
                else
                {
                    if (strReadOnlyField.ToLower() == strField.ToLower())
                    {
                        return true;
                    }
                }
            }
            //retorna falso pois o campo é de escrita
            return false;
        }
    }
}
