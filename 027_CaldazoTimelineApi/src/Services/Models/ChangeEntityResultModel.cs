/*
 * Result type of Channel.Upload in CompositeService.CreateOrChangeEntity, which returns its
 * EntityId as the new or changed entity's ID.
 */
using System.Web;

namespace Caldazo.Timeline.Api.Services.Models
{
  public class ChangeEntityResultModel
  {
    private string _EntityId;

    /// <summary>
    /// Entity identifier
    /// </summary>
    public string EntityId
    {
      get
      {
        return _EntityId;
      }

      set
      {
        this._EntityId = value;
      }
    }
  }
}
