using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using Velroren.Authentication.Cirrus;
using Xunit;

namespace Velroren.Authentication.Cirrus.Tests
{
    /// <summary>
    /// The VM's services (OpenID discovery, its keys, provisioning) answered in process through the
    /// HttpClient that CirrusTokenService takes. All tests share the VM's environment variables, so
    /// they stay in this one class and run one after another.
    /// </summary>
    public class CirrusTokenServiceTests
    {
        const string Provisioning = "https://vm.test/api";
        const string OpenId = "https://id.test";
        const string UserPath = "/api/projects/p1/users/u1/";

        static readonly RsaSecurityKey Key = NewKey("k1");

        static CirrusTokenServiceTests()
        {
            Environment.SetEnvironmentVariable("USER_ACCESSTOKEN", "vm-token");
            Environment.SetEnvironmentVariable("PROJECT_PROJECTID", "p1");
            Environment.SetEnvironmentVariable("USER_USERID", "u1");
            Environment.SetEnvironmentVariable("PROJECT_VMSERVICEBASEURL", Provisioning);
            Environment.SetEnvironmentVariable("PROJECT_SAUTHOPENIDCONFIGSERVICEURL", OpenId);
        }

        static RsaSecurityKey NewKey(string id)
        {
            return new RsaSecurityKey(new RSACryptoServiceProvider(2048).ExportParameters(true)) { KeyId = id };
        }

        static string Token(RsaSecurityKey key, DateTime expires)
        {
            var claims = new[]
            {
                new Claim("name", "Ann"), new Claim("email", "ann@vm.test"),
                new Claim("aud", "a1"), new Claim("aud", "a2")
            };
            var jwt = new JwtSecurityToken("https://id.test", null, claims, DateTime.UtcNow.AddHours(-1), expires,
                new SigningCredentials(key, SecurityAlgorithms.RsaSha256));
            return new JwtSecurityTokenHandler().WriteToken(jwt);
        }

        const string Context = "{\"account\":{\"billingAccountId\":\"b1\",\"name\":\"Acme\"}," +
                               "\"contract\":{\"contractId\":\"c1\",\"contractName\":\"Main\"}," +
                               "\"department\":{\"departmentId\":\"d1\",\"name\":\"Wells\"}}";

        class Vm : HttpMessageHandler
        {
            public readonly Dictionary<string, Queue<(HttpStatusCode, string)>> Answers =
                new Dictionary<string, Queue<(HttpStatusCode, string)>>();

            public readonly List<string> Calls = new List<string>();

            public Vm Answer(string path, string body, HttpStatusCode code = HttpStatusCode.OK)
            {
                if (!Answers.TryGetValue(path, out var queue)) Answers[path] = queue = new Queue<(HttpStatusCode, string)>();
                queue.Enqueue((code, body));
                return this;
            }

            public static Vm WithOpenId()
            {
                var p = Key.Parameters;
                return new Vm()
                    .Answer("/.well-known/openid-configuration", "{\"issuer\":\"https://id.test\",\"jwks_uri\":\"https://id.test/keys\"}")
                    .Answer("/keys", "{\"keys\":[{\"kty\":\"RSA\",\"use\":\"sig\",\"kid\":\"k1\",\"n\":\"" +
                                     Base64UrlEncoder.Encode(p.Modulus) + "\",\"e\":\"" + Base64UrlEncoder.Encode(p.Exponent) + "\"}]}");
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var path = request.RequestUri.AbsolutePath;
                Calls.Add(path + " " + request.Headers.Authorization);
                var queue = Answers[path];
                var (code, body) = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                return Task.FromResult(new HttpResponseMessage(code) { Content = new StringContent(body, Encoding.UTF8) });
            }
        }

        [Fact]
        public async Task GetUser_ValidatesTheSauthTokenAndAddsTheContext()
        {
            var token = Token(Key, DateTime.UtcNow.AddHours(2));
            var vm = Vm.WithOpenId()
                .Answer(UserPath + "sauth", "{\"sauthToken\":\"" + token + "\"}")
                .Answer(UserPath + "context", Context);
            var service = new CirrusTokenService(new HttpClient(vm));

            var user = await service.GetUser();

            Assert.Equal("Ann", user.Name);
            Assert.Equal("ann@vm.test", user.Email);
            Assert.Equal(token, user.AccessToken);
            Assert.Equal(new[] { "a1", "a2" }, user.Audiences);
            Assert.Equal("a1,a2", user.Claims["aud"]);
            Assert.Equal("b1", user.Claims["billingAccountId"]);
            Assert.Equal("Main", user.Claims["contractName"]);
            Assert.Equal("Wells", user.Claims["departmentName"]);
            Assert.Equal("", user.Claims["dataPartitionId"]);
            Assert.Contains(UserPath + "sauth Bearer vm-token", vm.Calls);

            // A token well inside its lifetime is kept: no second round trip.
            var calls = vm.Calls.Count;
            Assert.Same(user, await service.GetUser());
            Assert.Equal(calls, vm.Calls.Count);
        }

        [Fact]
        public async Task GetZalrelixToken_RetriesATransientFailure()
        {
            var vm = new Vm().Answer(UserPath + "zalrelix-token", "busy", HttpStatusCode.ServiceUnavailable)
                .Answer(UserPath + "zalrelix-token", "{\"zalrelixToken\":\"z-1\"}");

            Assert.Equal("z-1", await new CirrusTokenService(new HttpClient(vm)).GetZalrelixToken());
            Assert.Equal(2, vm.Calls.Count);
        }

        [Fact]
        public async Task Provisioning_ReportsStatusAndBodyOnceRetriesAreSpent()
        {
            var vm = new Vm().Answer(UserPath + "sauth", "no such user", HttpStatusCode.NotFound);
            var service = new ProvisioningService(new VmMetadataService(), new HttpClient(vm), 0);

            var ex = await Assert.ThrowsAsync<ProvisioningException>(() => service.GetSauthToken());
            Assert.Contains("Status: 404 (NotFound) Response: no such user", ex.Message);
            Assert.Equal(Provisioning + UserPath.Substring(4) + "sauth", ex.Url);

            // A body without the token field is an invalid response, not a null token.
            vm = new Vm().Answer(UserPath + "sauth", "{\"token\":\"x\"}");
            service = new ProvisioningService(new VmMetadataService(), new HttpClient(vm), 0);
            await Assert.ThrowsAsync<InvalidOperationException>(() => service.GetSauthToken());
        }

        [Fact]
        public async Task GetUser_RejectsForeignAndExpiredTokens()
        {
            var foreign = Token(NewKey("k1"), DateTime.UtcNow.AddHours(2));
            var vm = Vm.WithOpenId().Answer(UserPath + "sauth", "{\"sauthToken\":\"" + foreign + "\"}");
            await Assert.ThrowsAsync<SecurityTokenInvalidSignatureException>(
                () => new CirrusTokenService(new HttpClient(vm)).GetUser());

            var expired = Token(Key, DateTime.UtcNow.AddMinutes(-10));
            vm = Vm.WithOpenId().Answer(UserPath + "sauth", "{\"sauthToken\":\"" + expired + "\"}");
            var ex = await Assert.ThrowsAsync<InvalidOperationException>(
                () => new CirrusTokenService(new HttpClient(vm)).GetUser());
            Assert.IsType<SecurityTokenExpiredException>(ex.InnerException);
        }

        [Fact]
        public async Task GetUser_WrapsAnIncompleteContext()
        {
            var vm = Vm.WithOpenId()
                .Answer(UserPath + "sauth", "{\"sauthToken\":\"" + Token(Key, DateTime.UtcNow.AddHours(2)) + "\"}")
                .Answer(UserPath + "context", "{\"account\":{\"billingAccountId\":\"b1\"},\"contract\":{\"contractId\":\"c1\"}}");

            var service = new CirrusTokenService(new HttpClient(vm));

            var ex = await Assert.ThrowsAsync<ContextException>(() => service.GetUser());
            Assert.Equal("b1", ex.CurrentContext.Account.BillingAccountId);
            Assert.IsType<NullReferenceException>(ex.InnerException);

            // The user without its context is not kept: the next call asks again and fails again.
            await Assert.ThrowsAsync<ContextException>(() => service.GetUser());
        }

        [Fact]
        public void TokenIsValid_CountsTheExpiryMarginAsExpired()
        {
            var service = new OpenIdService(new VmMetadataService(), new HttpClient());
            var user = new ApplicationUser { AccessToken = Token(Key, DateTime.UtcNow.AddMinutes(10)) };

            Assert.True(service.TokenIsValid(user, 5));
            Assert.False(service.TokenIsValid(user, 30));
            Assert.False(service.TokenIsValid(new ApplicationUser(), 5));
            Assert.False(service.TokenIsValid(null, 5));
        }

        [Fact]
        public void VmMetadata_RefusesAMissingVariable()
        {
            Environment.SetEnvironmentVariable("USER_USERID", "");
            try
            {
                var ex = Assert.Throws<InvalidOperationException>(() => new VmMetadataService().GetUserId());
                Assert.Contains("USER_USERID", ex.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("USER_USERID", "u1");
            }
        }
    }
}
