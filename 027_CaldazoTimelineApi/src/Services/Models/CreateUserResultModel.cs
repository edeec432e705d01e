/*
 * Groups a result code with Hash and Sig strings; each property stores and returns its value
 * unchanged, with no validation or null checks.
 */
using System.Web;

namespace Caldazo.Timeline.Api.Services.Models
{
  public class CreateUserResultModel
  {
    /// <summary>
    /// Stays null until a value is assigned.
    /// </summary>
    private ResultCodeModel _ResultCode;
    private string _Hash;
    private string _Sig;

    public ResultCodeModel ResultCode
    {
      get
      {
        return _ResultCode;
      }

      set
      {
        this._ResultCode = value;
      }
    }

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
