/*
 * XML-serializable description of one table change sent to the remote sync service: an operation
 * code, table name, culture and a list of field packets. Each UpdatePacketModel carries a field's
 * name, type, value, nullability and row type as strings, plus an index flag, precision and scale.
 * RemoteSyncProcesser gets these from TableChange.DecomposeData and serializes them with
 * StringUtil.GetXmlFromObject; GetRemoteDatabaseFromXml reverses that through StringUtil.FromXml.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Caldazo.Academy.Lib.Util;
namespace Caldazo.Academy.Lib.RemoteDatabaseUpdater
{
    [Serializable]
    public class RemoteDatabaseUpdaterModel
    {
        private int _operation;
        private string _tableName;
        private List<UpdatePacketModel> _dataPacket;
        private string _culture;

        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires; starts with an empty packet list
        /// and operation 0, so DataPacket is not null after this constructor.
        /// </summary>
        public RemoteDatabaseUpdaterModel()
        {
            DataPacket = new List<UpdatePacketModel>();
            Operation = 0;
        } 

        /// <summary>
        /// Keeps the caller's list reference as given, which may be null; TableName and Culture
        /// stay null until set.
        /// </summary>
        public RemoteDatabaseUpdaterModel(List<UpdatePacketModel> dataPacket, int operation)
        {
            Operation = operation;
            DataPacket = dataPacket;
        }

        public int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public List<UpdatePacketModel> DataPacket
        {
            get { return _dataPacket; }
            set { _dataPacket = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        public static RemoteDatabaseUpdaterModel GetRemoteDatabaseFromXml(string xml)
        {
            return StringUtil.FromXml<RemoteDatabaseUpdaterModel>(xml);
        }

    }
    /// <summary>
    /// One field of a changed row; its value travels as text whatever FieldType says.
    /// </summary>
    public class UpdatePacketModel
    {
        private string _fieldName;
        private string _fieldType;
        private string _fieldValue;
        private string _fieldNullable;
        private string _fieldRowType;
        private bool _hasIndex;
        private string _precision;
        private string _scale;

        public UpdatePacketModel()    {  }
        /// <summary>
        /// Sets only nullability and the index flag; name, type, value and row type stay null.
        /// </summary>
        public UpdatePacketModel(string fieldNullable, bool hasIndex)
        {
            _fieldNullable = fieldNullable;
            _hasIndex = hasIndex;
        }

        /// <summary>
        /// hasIndex defaults to false; Precision and Scale are set only through their properties.
        /// </summary>
        public UpdatePacketModel(string fieldName, string fieldType, string fieldValue, string fieldNullable, string fieldRowType, bool hasIndex = false)
        {
            _fieldName = fieldName;
            _fieldType = fieldType;
            _fieldValue = fieldValue;
            _fieldNullable = fieldNullable;
            _fieldRowType = fieldRowType;
            _hasIndex = hasIndex;
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public string FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        public string FieldValue
        {
            get { return _fieldValue; }
            set { _fieldValue = value; }
        }

        public string FieldNullable
        {
            get { return _fieldNullable; }
            set { _fieldNullable = value; }
        }

        public string FieldRowType
        {
            get { return _fieldRowType; }
            set { _fieldRowType = value; }
        }

        public bool HasIndex
        {
            get { return _hasIndex; }
            set { _hasIndex = value; }
        }

        public string Precision
        {
            get { return _precision; }
            set { _precision = value; }
        }

        public string Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
    }
}
