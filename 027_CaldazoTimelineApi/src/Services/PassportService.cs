/*
 * Wraps the passport web endpoints. Each method packs its arguments into an ExpandoObject, posts
 * it through the inherited Channel to a fixed /passport path, and casts the reply to the matching
 * model type. The methods share no state beyond Channel.
 */
using System.Dynamic;
using Caldazo.Timeline.Api.Extensions;
using Caldazo.Timeline.Api.Net;
using Caldazo.Timeline.Api.Services.Base;
using Caldazo.Timeline.Api.Services.Models;

namespace Caldazo.Timeline.Api.Services
{
    public class PassportService : WebServiceBase
    {
        /// <summary>
        /// Returns two values through out parameters, copied from the reply's Hash and Sig. This
        /// request sends the capitalised keys Email, Password and TypeName, while the other methods
        /// send lowercase keys.
        /// </summary>
        public void GetPassportHash(string email, string password, out string hash, out string sig, string typeName)
        {
            dynamic post = new ExpandoObject();
            post.Email = email;
            post.Password = password;
            post.TypeName = typeName;
            var ph = (PassportHashModel)this.Channel.Post<PassportHashModel>("/passport/wspassporthash", post);
            hash = ph.Hash;
            sig = ph.Sig;
        }

        public string CreateEntity(string typeName)
        {
            dynamic post = new ExpandoObject();
            post.typeName = typeName;
            // Only the Sig of the reply is handed back to the caller.
            var m = (CreateEntityModel)this.Channel.Post<CreateEntityModel>("/passport/wscreateentity", post);
            return m.Sig;
        }

        public CreateUserResultModel CreatePassport(string email, string typeName)
        {
            // Calls the three-argument overload with a null password.
            return this.CreatePassport(email, null, typeName);
        }

        public CreateUserResultModel CreatePassport(string email, string password, string typeName)
        {
            dynamic post = new ExpandoObject();
            post.email = email;
            post.typeName = typeName;
            // The pwd key is added only when the password passes this check, so the request can
            // leave it out entirely.
            if(!password.IsEmpty())
                post.pwd = password;

            object o = this.Channel.Post<CreateUserResultModel>("/passport/wscreateuser", post);
            return (CreateUserResultModel)o;
        }

        public ResultCodeModel ValidateLogin(string email, string password)
        {
            dynamic post = new ExpandoObject();
            post.email = email;
            // The password goes out under the key pwd, as in CreatePassport.
            post.pwd = password;

            object o = this.Channel.Post<ResultCodeModel>("/passport/wsvalidatelogin", post);
            return (ResultCodeModel)o;
        }

        public ResultCodeModel ResetPassword(string email)
        {
            dynamic post = new ExpandoObject();
            post.email = email;

            object o = this.Channel.Post<ResultCodeModel>("/passport/wsresetpassword", post);
            return (ResultCodeModel)o;
        }
    }
}
