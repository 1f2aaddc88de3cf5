/*
 * Drives ApiHelper's update check and bank lookup against a FakeMemberServer, checking both the
 * form it posts and how it reads the JSON answer. Each server repoints ApiHelper's static Method
 * and Host, so every test here shares that state.
 */
using Xunit;
using 이미지무한생성기.Helper;
using 이미지무한생성기.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 이미지무한생성기.Tests
{
    /// <summary>ApiHelper's calls that show no window, against a member server on 127.0.0.1.</summary>
    public class ApiHelperTests
    {
        [Fact]
        public void CheckUpdate_posts_the_product_check_and_accepts_the_same_version()
        {
            using (FakeMemberServer server = new FakeMemberServer(body => "{\"ver_lite\":\"1.0.0\",\"updateFile\":\"\"}"))
            {
                // A server ver_lite of 1.0.0 against Ver.1.0.0 counts as the same version, so
                // CheckUpdate returns true.
                Assert.True(ApiHelper.CheckUpdate("Ver.1.0.0"));

                Assert.Equal("/lib/control.siso/", server.Paths[0]);
                // The body is a form split on & and checked by membership, so the order of the
                // fields does not matter.
                string[] fields = server.Bodies[0].Split('&');
                Assert.Contains("dbControl=getStartNewCheck", fields);
                Assert.Contains("_PCODE=" + ApiHelper.ClassName, fields);
                Assert.Contains("CLASS=" + ApiHelper.ClassName, fields);
                Assert.Contains("CONNECTCODE=PC", fields);
                Assert.Contains("siteUrl=" + ApiHelper.Host, fields);
            }
        }

        [Fact]
        public void CheckUpdate_offers_a_newer_version_with_its_update_file()
        {
            using (new FakeMemberServer(body => "{\"ver_lite\":\"1.0.1\",\"updateFile\":\"update/1.0.1.zip\"}"))
            {
                // A newer server version makes CheckUpdate return false and leaves the server's
                // updateFile in UpdatePath.
                Assert.False(ApiHelper.CheckUpdate("Ver.1.0.0"));
                Assert.Equal("update/1.0.1.zip", ApiHelper.UpdatePath);
            }
        }

        [Fact]
        public void CheckUpdate_without_an_answer_is_false()
        {
            // FreePort releases its port before returning, so nothing listens there, and the
            // failed connection has to come back as false rather than as an exception.
            FakeMemberServer.PointApiHelperAt(FakeMemberServer.FreePort());
            Assert.False(ApiHelper.CheckUpdate("Ver.1.0.0"));
        }

        [Fact]
        public void GetBankInfo_reads_the_account_and_the_chat_link()
        {
            string answer = "{\"result\":\"Y\",\"data\":{\"account_holder\":\"홍길동\",\"account_number\":\"123-45\",\"bank_name\":\"국민은행\",\"di_kakao_url\":\"http://chat.example/x\"}}";
            using (FakeMemberServer server = new FakeMemberServer(body => answer))
            {
                BankInformation bank = ApiHelper.GetBankInfo().resultData as BankInformation;

                Assert.Equal("dbControl=getBankInfo", server.Bodies[0]);
                Assert.Equal("홍길동", bank.account_holder);
                Assert.Equal("123-45", bank.account_number);
                Assert.Equal("국민은행", bank.bank_name);
                // The chat link field of the answer is read into qr.
                Assert.Equal("http://chat.example/x", bank.qr);
            }
        }

        [Fact]
        public void GetBankInfo_with_a_refusal_keeps_an_empty_account()
        {
            using (new FakeMemberServer(body => "{\"result\":\"N\"}"))
            {
                RepData data = ApiHelper.GetBankInfo();
                // A result of N is not treated as an exception: resultData still holds a
                // BankInformation, with its fields left unset.
                Assert.False(data.IsExcept);
                Assert.Null((data.resultData as BankInformation).bank_name);
            }
        }
    }
}
