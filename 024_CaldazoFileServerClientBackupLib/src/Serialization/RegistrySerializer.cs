/*
 * Copies the public properties that carry RegistryKeyAttribute between an object and one registry
 * key, storing each value under the property's name. Serialize and Deserialize both use
 * GetPropertiesWithRegAttr to pick the properties, either from lambda selectors or from every
 * public property of the given type. The key passed to the constructor is the only shared state,
 * so both calls read and write that key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Caldazo.FileServer.Client.Backup.Lib.Serialization.Attributes;
using Microsoft.Win32;

namespace Caldazo.FileServer.Client.Backup.Lib.Serialization
{
    /// <summary>
    /// http://www.codeproject.com/KB/dotnet/SpontaneousPersistence_V1.aspx
    /// </summary>
    public class RegistrySerializer
    {
        /// <summary>
        /// The key that every read and write goes to; this class only uses it and never opens or
        /// closes it.
        /// </summary>
        private readonly RegistryKey _registryKey;

        public RegistrySerializer(RegistryKey registryKey)
        {
            _registryKey = registryKey;
        }

        /// <summary>
        /// Writes each selected property value with RegistryKey.SetValue, which picks the value
        /// kind from the runtime type: an Int32 becomes a DWORD, while a bool or enum is stored as
        /// its ToString text.
        /// </summary>
        public void Serialize<TType>(Type type, TType o,
            Expression<Func<TType, object>>[] parameters = null) 
        {
            var propInfos = GetPropertiesWithRegAttr(type, parameters);

            foreach (var propInfo in propInfos)
            {
                var objPropValueToSave = propInfo.GetValue(o, null);

                // A null value is skipped, so any value already under that name stays in the key.
                if (objPropValueToSave == null)
                    continue;

                _registryKey.SetValue(propInfo.Name, objPropValueToSave);
            }
        }

        public void Deserialize<TType>(Type type, TType o,
            Expression<Func<TType, object>>[] parameters = null) 
        {
            var propInfos = GetPropertiesWithRegAttr(type, parameters);

            foreach (var propInfo in propInfos)
            {
                var registryKeyAttribute =
                    (RegistryKeyAttribute)propInfo
                        .GetCustomAttributes(typeof(RegistryKeyAttribute), false).First();

                // The attribute's DefaultValue is used first; without one, value types fall back
                // to their zero value and reference types to null.
                var defValue = registryKeyAttribute.DefaultValue ?? GetDefaultValue(propInfo.PropertyType);

                var objValueFromReg = _registryKey.GetValue(propInfo.Name, defValue);

                // This bridges the stored kind and the property type, e.g. a bool saved as the
                // string "True" is read back as "True" and converted to true.
                objValueFromReg = Convert.ChangeType(objValueFromReg, propInfo.PropertyType);

                propInfo.SetValue(o, objValueFromReg, null);
            }
        }

        /// <summary>
        /// Returns only properties that carry RegistryKeyAttribute, whether they were named by
        /// selectors or found by scanning the type.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetPropertiesWithRegAttr<TType>(Type type,
            Expression<Func<TType, object>>[] parameters)
        {
            var selectors = parameters ?? new Expression<Func<TType, object>>[0];

            var properties = selectors.Select(expr =>
            {
                MemberExpression memberAssignment;

                switch (expr.Body.NodeType)
                {
                    // A selector such as x => x.Count on a value-type property boxes to object, so
                    // its body is a Convert node wrapping the member access.
                    case ExpressionType.Convert:
                    case ExpressionType.ConvertChecked:
                        memberAssignment = (expr.Body as UnaryExpression)?.Operand as MemberExpression;
                        break;
                    default:
                        memberAssignment = expr.Body as MemberExpression;
                        break;
                }

                Debug.Assert(memberAssignment != null, "memberAssignment != null");
                // The property is looked up by name on the Type argument, not on TType.
                return type.GetProperty(memberAssignment.Member.Name);
            });

            var candidateProperties = properties.ToArray();
            
            // With null or no selectors, every public property of the type becomes a candidate.
            if (!selectors.Any())
                candidateProperties = type.GetProperties();

            return candidateProperties
                .Where(x => x.GetCustomAttributes(
                    typeof (RegistryKeyAttribute), false).Any())
                .ToArray();
        }

        /// <summary>
        /// TYPES including NULLABLE TYPES first introduced in .NET 4.0.
        /// http://msdn.microsoft.com/en-us/library/ms131348.aspx
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object GetDefaultValue(Type type)
        {
            // If not a Value Type or Nullable Type, just return NULL.
            if (type.IsValueType == false || Nullable.GetUnderlyingType(type) != null)
                return null;

            // Create a new instance of the Value Type.
            // Nullable types will be initialized appropriately
            // for consumption, while non-nullables get their values set.
            return Activator.CreateInstance(type);
        }
    }
}
