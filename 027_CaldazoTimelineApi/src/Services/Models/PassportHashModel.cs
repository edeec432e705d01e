/*
 * Pairs a Hash string with a Sig string; CreateUserResultModel carries the same two fields and
 * adds a result code.
 */
using System.Web;

namespace Caldazo.Timeline.Api.Services.Models
{
  public class PassportHashModel
  {
    private string _Hash;
    private string _Sig;

    public string Hash
    {
      get
      {
        return _Hash;
      }

      set
      {
        this._Hash = value;
      }
    }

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
