/*
 * Contract for a contact that exposes a read-only OrderDate.
 */
using System;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    public interface IPersonContact
    {
        DateTime OrderDate { get; }
    }
}
