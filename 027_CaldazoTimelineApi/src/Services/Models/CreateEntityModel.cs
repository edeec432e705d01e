/*
 * Model holding a single Sig string, stored and returned unchanged through its property.
 */
using System.Web;

namespace Caldazo.Timeline.Api.Services.Models
{
  public class CreateEntityModel
  {
    private string _Sig;

    public string Sig
    {
      get
      {
        return _Sig;
      }

      set
      {
        this._Sig = value;
      }
    }
  }
}
