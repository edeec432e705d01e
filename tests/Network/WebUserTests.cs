using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using Caldazo.Web.User;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// 054: the user data that rides, encrypted, in the forms-authentication ticket, and the
    /// providers behind WebUserManager.
    /// </summary>
    public class WebUserTests
    {
        [Fact]
        public void TicketUserDataBecomesTheRequestRoles()
        {
            var userData = new WebUserData { Name = "maria" };
            userData.PrivilegesContext.AddPrivilege("ADMIN");
            userData.PrivilegesContext.AddPrivilege("FINANCEIRO");
            var ticket = new FormsAuthenticationTicket(1, "maria", DateTime.Now, DateTime.Now.AddHours(1), false, userData.UserString);

            // AuthenticateRequest works on HttpContext.Current, so a context with a bare request
            // is set. The finally puts it back to null so no other test sees it.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            try
            {
                // The principal starts with no roles, so any role seen after the call can only
                // come from the ticket's user data.
                HttpContext.Current.User = new GenericPrincipal(new FormsIdentity(ticket), new string[0]);

                WebUserManager.GlobalAsax_Application_AuthenticateRequest();

                var user = HttpContext.Current.User;
                Assert.True(user.IsInRole("ADMIN"));
                Assert.True(user.IsInRole("FINANCEIRO"));
                // VENDAS was never added, so no role is granted beyond the ticket's privileges.
                Assert.False(user.IsInRole("VENDAS"));
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void UserStringIsEncryptedAndReadBack()
        {
            var userData = new WebUserData { Name = "joão", Domain = "academia" };
            userData.PrivilegesContext.AddPrivilege("ADMIN");

            var userString = userData.UserString;
            var readBack = new WebUserData(userString);

            // The domain must not be readable in the string that goes into the ticket.
            Assert.DoesNotContain("academia", userString);
            Assert.Equal("joão", readBack.Name);
            Assert.Equal("academia", readBack.Domain);
            Assert.Equal(new[] { "ADMIN" }, readBack.PrivilegesContext.PrivilegesSet);
        }

        [Fact]
        public void NameWithApostropheIsReadBack()
        {
            var userData = new WebUserData { Name = "Ana D'Ávila", Domain = "academia" };

            var readBack = new WebUserData(userData.UserString);

            Assert.Equal("Ana D'Ávila", readBack.Name);
            Assert.Equal("academia", readBack.Domain);
        }

        [Fact]
        public void PrivilegesChangedAfterUserStringIsSetAgainAreKept()
        {
            var userData = new WebUserData { Name = "maria" };
            // UserString is set again before the privilege is added. The later privilege must
            // still reach the next UserString that is read.
            userData.UserString = new WebUserData { Name = "maria" }.UserString;
            userData.PrivilegesContext.AddPrivilege("ADMIN");

            var readBack = new WebUserData(userData.UserString);

            Assert.Equal(new[] { "ADMIN" }, readBack.PrivilegesContext.PrivilegesSet);
        }

        [Fact]
        public void PrivilegesOutsideThePatternAreRefused()
        {
            var privileges = new Privileges("ADMIN");

            Assert.Throws<PrivilegeException>(() => privileges.AddPrivilege("admin"));
            Assert.Throws<PrivilegeException>(() => new Privileges("ADMIN, vendas"));
            // A duplicate is refused with a different exception from a malformed name.
            Assert.Throws<InvalidOperationException>(() => privileges.AddPrivilege("ADMIN"));
        }

        [Fact]
        public void LoginGoesToTheDomainProviderAndStampsTheDomain()
        {
            const string domain = "tests.webuser";
            // This domain name is used only by this test. The provider is removed in finally so
            // the shared manager keeps no trace of it.
            WebUserManager.Instance.AddProvider(domain, new Provider());
            try
            {
                var user = WebUserManager.Instance.Login(domain, "maria", "segredo", null);

                Assert.Equal("maria", user.Name);
                Assert.Equal(domain, user.Domain);
                // A provider's null answer comes back as null. Only an unknown domain throws.
                Assert.Null(WebUserManager.Instance.Login(domain, "maria", "errada", null));
                Assert.Throws<WebUserException>(() => WebUserManager.Instance.Login("outro.dominio", "maria", "segredo", null));
            }
            finally
            {
                WebUserManager.Instance.RemoveProvider(domain);
            }
        }

        private class Provider : IWebUserProvider
        {
            public WebUserData Login(string name, string password, string extraInfo)
            {
                return password == "segredo" ? new WebUserData { Name = name } : null;
            }

            public WebUserData Create(WebUserData userData) { throw new NotSupportedException(); }
            public WebUserData Activate(WebUserData userData) { throw new NotSupportedException(); }
            public void Update(WebUserData userData) { throw new NotSupportedException(); }
            public void Remove(WebUserData userData) { throw new NotSupportedException(); }
        }
    }
}
