using System;
using System.IO;
using System.Web;
using Caldazo.Timeline.Api.Services.Base;
using Caldazo.Timeline.Api.Services.Exceptions;
using Caldazo.Timeline.Api.Services.Models;

namespace Caldazo.Timeline.Api.Services
{
  public class CompositeService : TimelineWebServiceBase
  {
    // Service API path: "/composite"

    /// <summary>
    /// Create new entity (or change exists entity)
    /// 
    /// Execution path:    1) /composite/entity/{entity_id}
    ///                    2) /composite/entity
    /// </summary>
    /// <param name="providerNs">Entity provider namespace</param>
    /// <param name="binData">Binary data stream</param>
    /// <param name="entityType">Entity type</param>
    /// <param name="entityId">Entity unique identifier</param>
    /// <returns>entity ID</returns>
    public string CreateOrChangeEntity(string providerNs, Stream binData, string entityType, string entityId = null)
    {
      // An ExpandoObject is used so the description's member names are exactly providerNs and
      // entityType, as written below.
      dynamic entitySpec = new System.Dynamic.ExpandoObject();

      entitySpec.providerNs = providerNs;
      entitySpec.entityType = entityType;

      // Both slashes are trimmed. A null or empty entityId gives "composite/entity" (create); an
      // id such as "42" gives "composite/entity/42" (change).
      string executionPath = String.Format(@"/composite/entity/{0}", entityId).Trim('/');

      // Binary data goes under the part name "bin_data". The id comes from the parsed result, so a
      // missing EntityId returns null.
      return Channel.Upload<ChangeEntityResultModel>(executionPath, entitySpec, "bin_data", binData).EntityId;
    }
  }
}
