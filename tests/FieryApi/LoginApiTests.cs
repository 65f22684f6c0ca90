/*
 * Tests LoginApi against a local HTTP server that answers every request with one fixed status and
 * body. One case checks the success path and the requested path. The others check which exception
 * type each failure status gives.
 */
using System;
using Com.Ralvirix.Obdavia.FieryApi;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Login;
using Xunit;

namespace MediaManagementTool.Tests.FieryApi
{
    public class LoginApiTests
    {
        /// <summary>
        /// The body of a 503 reply whose message says the user does not exist.
        /// </summary>
        private const string UserNotFound =
            "{\"error\":{\"code\":\"503\",\"errors\":[{\"message\":\"The  User Name, Group Name,Scope Name, or ldap Name it is looking for does not exist on the server.\"}]}}";

        [Fact]
        public void Login_posts_to_login_and_gives_a_session_on_success()
        {
            using (var server = new LocalHttpServer(r => (200, "{}")))
            {
                var session = new LoginApi(new ConnectionOptions(server.BaseUri)).GetSession(new Credentials("key", "user", "pw"));
                Assert.NotNull(session);
                Assert.Equal("/login", server.Paths[0]);
            }
        }

        /// <summary>
        /// A 503 carrying the missing-user message counts as an authorization failure. A 503
        /// without it stays a general FieryApiException.
        /// </summary>
        [Theory]
        [InlineData(401, "", typeof(UnauthorizedException))]
        [InlineData(503, UserNotFound, typeof(UnauthorizedException))]
        [InlineData(503, "{\"error\":{\"code\":\"503\"}}", typeof(FieryApiException))]
        [InlineData(403, "", typeof(ForbiddenException))]
        [InlineData(404, "", typeof(NotFoundException))]
        public void Login_errors_map_to_the_exception_of_their_status(int status, string body, Type expected)
        {
            using (var server = new LocalHttpServer(r => (status, body)))
            {
                // ThrowsAny also accepts subclasses, so the exact type is compared on the next
                // line.
                var ex = Assert.ThrowsAny<FieryApiException>(() =>
                    new LoginApi(new ConnectionOptions(server.BaseUri)).GetSession(new Credentials("key", "user", "pw")));
                Assert.Equal(expected, ex.GetType());
            }
        }
    }
}
