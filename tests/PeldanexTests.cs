/*
 * Exercises the PELDANEX client end to end against a GatewayServer on a loopback port, and checks
 * the XML messages and field checks of its request classes offline. GatewayFixture starts one
 * server per test class. Client builds a client whose certificates match that server by default,
 * and tests break the pairing to reach the client's error codes. Send parses the answer into a
 * Response and gives null on failure with LastErr set, while Send2 returns the answer text itself.
 * Answers always echo the request's TRX_CODE and REQ_SN, which shows what the client put in those
 * fields.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;
using com.peldanex;
using com.peldanex.package;
using Gateway;
using Xunit;

// Every message is logged to the same file, which two senders at once can't share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The gateway's stand-in, started once on a free loopback port.</summary>
    public class GatewayFixture : IDisposable
    {
        /// <summary>
        /// Ends in a slash so that a file name can be appended directly.
        /// </summary>
        public static readonly string Certs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "certs") + "/";
        /// <summary>The log file, as PELDANEX names it; under the test host BaseDirectory has no trailing slash.</summary>
        public static readonly string Log = AppDomain.CurrentDomain.BaseDirectory + "TortaRa\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
        public readonly string Url;
        private readonly GatewayServer server;

        public GatewayFixture()
        {
            int port = FreePort();
            // The server's prefix is the root of the port, so it answers this path and any other.
            Url = "http://127.0.0.1:" + port + "/peldanex/ProcessServlet";
            server = new GatewayServer(port, new X509Certificate2(Certs + "merchant.cer"), new X509Certificate2(Certs + "gateway.pfx", "test"));
            server.Start();
            // Makes sure the log file's folder exists before the first message is sent.
            Directory.CreateDirectory(Path.GetDirectoryName(Log));
        }

        /// <summary>
        /// Binding to port 0 makes the system pick an unused port. The listener is stopped at once
        /// so the port can be used again, here by the gateway or, in one test, left with nothing
        /// listening.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Closing the listener makes its pending GetContext throw, which ends the server's
            // background thread.
            server.Stop();
        }
    }

    /// <summary>
    /// xUnit creates one GatewayFixture for all tests in this class and disposes of it after the
    /// last one.
    /// </summary>
    public class PeldanexTests : IClassFixture<GatewayFixture>
    {
        private const string Merchant = "000191400950001";
        private readonly GatewayFixture gateway;

        public PeldanexTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// The defaults pair the merchant key, which the server verifies with merchant.cer, with
        /// gateway.cer, which checks the server's signed answers. Passing null leaves a certificate
        /// unset.
        /// </summary>
        private PELDANEX Client(string signe = "merchant.pfx", string verify = "gateway.cer")
        {
            PELDANEX client = new PELDANEX();
            client.url = gateway.Url;
            if (signe != null)
            {
                client.SigneCert = new X509Certificate2(GatewayFixture.Certs + signe, "test");
            }
            if (verify != null)
            {
                client.VerifyCert = new X509Certificate2(GatewayFixture.Certs + verify);
            }
            return client;
        }

        private static DetailRequest Detail(string sn, long amount)
        {
            // Each detail uses BankBook, Enterprise and Passport, whose codes the batch message
            // test checks.
            return new DetailRequest(sn, null, "ABC", AccountType.BankBook, "6228480010000000001", "张三", "北京", "北京",
                "中国农业银行", AccountProp.Enterprise, amount, Currency.CNY, null, null, IDType.Passport, "E1234567",
                "13800000000", null, "代付", "AG" + sn);
        }

        private static BatchPayRequest BatchPay(string reqSn, string password = "secret")
        {
            // Two details of 100 and 250 give a batch of 2 items totalling 350.
            BatchPayRequest request = new BatchPayRequest("merchant01", password, reqSn, 0, "09900", Merchant);
            request.AddDetail(Detail("0001", 100));
            request.AddDetail(Detail("0002", 250));
            return request;
        }

        private static SingleRtColPayRequest SingleRt(string reqSn)
        {
            // The arguments are positional; the message test below checks that each one lands in
            // its own element, in order.
            return new SingleRtColPayRequest("merchant01", "secret", reqSn, 0, "100011", Merchant, "T01", "tr2", "tr3",
                "PIN", PinMt.HASMAINACCT, "EU01", "1230", "123", "ABC", AccountType.Card, "6228480010000000001", "张三",
                AccountProp.Personal, 500, Currency.CNY, IDType.IDCard, "110101199001011234", "李四", "13800000000", "U01", "备注");
        }

        private static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        /// <summary>
        /// Checks a raw answer from Send2 as XML, since Send2 returns text rather than a parsed
        /// Response.
        /// </summary>
        private static void AssertAnswers(string answer, string trxCode, string reqSn)
        {
            XmlDocument doc = Xml(answer);
            Assert.Equal(trxCode, doc.SelectSingleNode("/PELDANEX/INFO/TRX_CODE").InnerText);
            Assert.Equal(reqSn, doc.SelectSingleNode("/PELDANEX/INFO/REQ_SN").InnerText);
            Assert.Equal("0000", doc.SelectSingleNode("/PELDANEX/INFO/RET_CODE").InnerText);
        }

        [Fact]
        public void BatchPay_Send()
        {
            PELDANEX client = Client();
            Response response = client.Send(BatchPay("BP1"));
            Assert.True(response != null, client.LastErrMsg);
            Assert.Equal("0000", response.RetCode);
            // The server adds ERR_MSG only when a signature fails, so this text comes from the
            // client's own handling of a 0000 batch-pay answer.
            Assert.Equal("受理成功，请稍后进行交易结果查询", response.ErrMsg);
        }

        [Fact]
        public void BatchCollection_AsynSend_HandsTheResponseToTheCallback()
        {
            BatchCollectionRequest request = new BatchCollectionRequest("merchant01", "secret", "BC1", 0, "10600", Merchant);
            request.AddDetail(Detail("0001", 100));
            Response received = null;
            ManualResetEvent done = new ManualResetEvent(false);
            Client().AsynSend(request, response => { received = response; done.Set(); });
            // The callback runs on another thread. The event waits up to 30 seconds for it and
            // also makes its write to received visible here.
            Assert.True(done.WaitOne(30000));
            Assert.Equal("0000", received.RetCode);
        }

        [Fact]
        public void SingleCollection_Send()
        {
            // This request takes plain code strings where the others take enums.
            SingleTradePackage single = new SingleTradePackage("0001", null, "ABC", "00", "6228480010000000001", "张三",
                null, null, null, "0", 100, "CNY", null, null, "0", "110101199001011234", "13800000000", null, "代收");
            Response response = Client().Send(new SingleTradeRequest(single, "100011", "merchant01", "secret", "SC1", 0, "10600", Merchant));
            Assert.Equal("0000", response.RetCode);
            Assert.Equal("交易成功", response.ErrMsg);
        }

        [Fact]
        public void SingleRealTime_SendParsesTheAnswer_Send2ReturnsIt()
        {
            PELDANEX client = Client();
            Response response = client.Send(SingleRt("RT1"));
            Assert.True(response != null, client.LastErr + " " + client.LastErrMsg);
            // The server echoes TRX_CODE, so 210005 is the code the client wrote into this
            // request's message.
            Assert.Equal("210005", response.TrxCode);
            Assert.Equal("RT1", response.ReqSn);
            Assert.Equal("0000", response.RetCode);
            AssertAnswers(client.Send2(SingleRt("RT2")), "210005", "RT2");
        }

        [Fact]
        public void TransactionQuery_Send_And_Send2()
        {
            PELDANEX client = Client();
            Response response = client.Send(new QtransRequest("BP1", "200004", "merchant01", "secret", "Q1", 0, "09900", Merchant));
            Assert.Equal("Q1", response.ReqSn);
            Assert.Equal("0000", response.RetCode);
            AssertAnswers(client.Send2(new QtransRequest("BP1", "200004", "merchant01", "secret", "Q2", 0, "09900", Merchant)), "200004", "Q2");
        }

        [Fact]
        public void SummaryQuery_Send2()
        {
            QtransRequest request = new QtransRequest("2", "1", "0", "01", "03", "200005", "merchant01", "secret", "SQ1", 0, "09900", Merchant);
            AssertAnswers(Client().Send2(request), "200005", "SQ1");
        }

        [Fact]
        public void Refund_Send2()
        {
            QtransRequest request = new QtransRequest("BP1", "0001", "6228480010000000001", "张三", "100", "merchant01", "secret", "RF1", 0, "09900", Merchant);
            // No code is passed to this constructor, yet the echoed TRX_CODE shows that the refund
            // message carries REFUND.
            AssertAnswers(Client().Send2(request), "REFUND", "RF1");
        }

        [Fact]
        public void BatchPayAnswerWithoutBody_KeepsItsError()
        {
            BatchPayResponse response = new BatchPayResponse();
            response.ParseXML("<PELDANEX><INFO><TRX_CODE>310016</TRX_CODE><RET_CODE>1001</RET_CODE></INFO></PELDANEX>");
            Assert.Equal("1001", response.RetCode);
            // An answer with only its INFO part keeps the return code and leaves Details empty
            // rather than null.
            Assert.Empty(response.Details);
        }

        [Fact]
        public void AnswerNotSignedByTheVerifyCert_GivesVerifyError()
        {
            // merchant.cer did not sign the answer, which is signed with the key in gateway.pfx,
            // so the check fails and Send gives null.
            PELDANEX client = Client(verify: "merchant.cer");
            Assert.Null(client.Send(BatchPay("V1")));
            Assert.Equal(PeldanexError.VerifyError, client.LastErr);
        }

        [Fact]
        public void MissingCertificates()
        {
            PELDANEX noSigne = Client(signe: null);
            Assert.Null(noSigne.Send(BatchPay("M1")));
            Assert.Equal(PeldanexError.SignError, noSigne.LastErr);
            PELDANEX noVerify = Client(verify: null);
            // Without a VerifyCert, Send2 returns an empty string rather than null, unlike the
            // no-listener case below.
            Assert.Equal("", noVerify.Send2(BatchPay("M2")));
            Assert.Equal(PeldanexError.VerifyError, noVerify.LastErr);
        }

        [Fact]
        public void GatewayNotListening_GivesResponseError()
        {
            PELDANEX client = Client();
            // A freshly freed port has nothing bound to it, so the connection itself fails.
            client.url = "http://127.0.0.1:" + GatewayFixture.FreePort() + "/peldanex/ProcessServlet";
            Assert.Null(client.Send(BatchPay("N1")));
            Assert.Equal(PeldanexError.ResponseError, client.LastErr);
            Assert.Null(client.Send2(BatchPay("N2")));
            Assert.Equal(PeldanexError.ResponseError, client.LastErr);
        }

        [Fact]
        public void RequestSignedWithAnotherKey_ComesBackWithTheFailureCode()
        {
            // Signing with the gateway's key makes the server's check against merchant.cer fail.
            // Its answer is still signed with the gateway key, so the client parses it and sees
            // BadSignCode.
            Response response = Client(signe: "gateway.pfx").Send(BatchPay("W1"));
            Assert.Equal(GatewayServer.BadSignCode, response.RetCode);
            Assert.Equal("签名验证失败", response.ErrMsg);
        }

        [Fact]
        public void Log_HoldsTheMessage_WithThePasswordMasked()
        {
            // The password holds XML special characters. The log must show six asterisks and not
            // even the start of the password, escaped or not.
            Client().Send(BatchPay("LOG1", "p@ss<word>"));
            string log = File.ReadAllText(GatewayFixture.Log);
            Assert.Contains("<REQ_SN>LOG1</REQ_SN>", log);
            Assert.Contains("<USER_PASS>******</USER_PASS>", log);
            Assert.DoesNotContain("p@ss", log);
        }

        [Fact]
        public void BatchMessage_CarriesTheTotalsAndEnumCodes()
        {
            XmlDocument doc = Xml(BatchPay("T1").ToXML());
            Assert.Equal("2", doc.SelectSingleNode("//TRANS_SUM/TOTAL_ITEM").InnerText);
            Assert.Equal("350", doc.SelectSingleNode("//TRANS_SUM/TOTAL_SUM").InnerText);
            XmlNode detail = doc.SelectSingleNode("//TRANS_DETAILS/FASTTRX_DETAIL[SN='0002']");
            // BankBook is written as 01, Enterprise as 1 and Passport as 2, and the amount as a
            // plain integer.
            Assert.Equal("01", detail["ACCOUNT_TYPE"].InnerText);
            Assert.Equal("1", detail["ACCOUNT_PROP"].InnerText);
            Assert.Equal("CNY", detail["CURRENCY"].InnerText);
            Assert.Equal("2", detail["ID_TYPE"].InnerText);
            Assert.Equal("250", detail["AMOUNT"].InnerText);
        }

        [Fact]
        public void DetailWithDefaults_WritesOnlyAccountPropOfItsEnums()
        {
            DetailRequest detail = Detail("0001", 100);
            detail.AccountType = AccountType.Default;
            detail.AccountProp = AccountProp.Default;
            detail.Currency = Currency.Default;
            detail.IDType = IDType.Default;
            BatchPayRequest request = new BatchPayRequest("merchant01", "secret", "D1", 0, "09900", Merchant);
            request.AddDetail(detail);
            XmlNode node = Xml(request.ToXML()).SelectSingleNode("//FASTTRX_DETAIL");
            Assert.Null(node["ACCOUNT_TYPE"]);
            Assert.Null(node["CURRENCY"]);
            Assert.Null(node["ID_TYPE"]);
            // Default values of AccountType, Currency and IDType drop their elements, but
            // AccountProp.Default is still written, as 0.
            Assert.Equal("0", node["ACCOUNT_PROP"].InnerText);
        }

        [Fact]
        public void SingleRealTimeMessage_CarriesEveryValue()
        {
            XmlNode body = Xml(SingleRt("RT3").ToXML()).SelectSingleNode("/PELDANEX/TRANS");
            string[] names = new string[body.ChildNodes.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = body.ChildNodes[i].Name;
            }
            Assert.Equal(new[] { "BUSINESS_CODE", "MERCHANT_ID", "SUBMIT_TIME", "TERM_CODE", "TRACK2", "TRACK3", "PIN_CODE",
                "PIN_FORMAT", "E_USER_CODE", "VALIDATE", "CVV2", "BANK_CODE", "ACCOUNT_TYPE", "ACCOUNT_NO", "ACCOUNT_NAME",
                "ACCOUNT_PROP", "AMOUNT", "CURRENCY", "ID_TYPE", "ID", "SETTACCT", "TEL", "CUST_USERID", "REMARK" }, names);
            // The request fills in SUBMIT_TIME itself, as 14 digits. PIN_FORMAT is the enum's
            // name, while ACCOUNT_TYPE and ID_TYPE are codes: Card gives 00 and IDCard gives 0.
            Assert.Matches("^[0-9]{14}$", body["SUBMIT_TIME"].InnerText);
            Assert.Equal("HASMAINACCT", body["PIN_FORMAT"].InnerText);
            Assert.Equal("00", body["ACCOUNT_TYPE"].InnerText);
            Assert.Equal("500", body["AMOUNT"].InnerText);
            Assert.Equal("CNY", body["CURRENCY"].InnerText);
            Assert.Equal("0", body["ID_TYPE"].InnerText);
            Assert.Equal("李四", body["SETTACCT"].InnerText);
        }

        [Fact]
        public void SummaryQueryMessage_WritesStatusBeforeType()
        {
            XmlNode body = Xml(new QtransRequest("2", "1", "0", "01", "03", "200005", "merchant01", "secret", "SQ2", 0, "09900", Merchant)
                .ToXML()).SelectSingleNode("/PELDANEX/QTRANSREQ");
            // Child 0 is not checked; the first constructor argument, 2, goes into STATUS at child
            // 1.
            Assert.Equal("STATUS", body.ChildNodes[1].Name);
            Assert.Equal("2", body.ChildNodes[1].InnerText);
            Assert.Equal("TYPE", body.ChildNodes[2].Name);
        }

        [Fact]
        public void RequestHeaders_CheckTheirFormats()
        {
            string sn40 = new string('9', 40);
            // 40 characters is the longest request serial accepted; 41 throws.
            Assert.Equal(sn40, new QtransRequest("X", "200004", "merchant01", "secret", sn40, 0, "09900", Merchant).ReqSn);
            Assert.Equal(sn40, BatchPay(sn40).ReqSn);
            Assert.Throws<FormatException>(() => BatchPay(sn40 + "9"));
            // Each line breaks one header rule: a 21-character user, a 4-digit business code and a
            // 9-digit merchant id. Then, for SingleRtColPayRequest, a business code of 09900,
            // which batch pay accepts, and an account number with a letter.
            Assert.Throws<FormatException>(() => new BatchPayRequest(new string('u', 21), "p", "S", 0, "09900", Merchant));
            Assert.Throws<FormatException>(() => new BatchPayRequest("u", "p", "S", 0, "0990", Merchant));
            Assert.Throws<FormatException>(() => new BatchPayRequest("u", "p", "S", 0, "09900", "123456789"));
            Assert.Throws<FormatException>(() => new SingleRtColPayRequest("u", "p", "S", 0, "09900", Merchant, null, null, null, null,
                PinMt.NOMAINACCT, null, null, null, null, AccountType.Card, "1", "n", AccountProp.Personal, 1, Currency.CNY, IDType.IDCard, null, null, null, null, null));
            Assert.Throws<FormatException>(() => new SingleRtColPayRequest("u", "p", "S", 0, "100011", Merchant, null, null, null, null,
                PinMt.NOMAINACCT, null, null, null, null, AccountType.Card, "12a", "n", AccountProp.Personal, 1, Currency.CNY, IDType.IDCard, null, null, null, null, null));
        }

        [Fact]
        public void DetailRequest_FieldFormats()
        {
            DetailRequest detail = new DetailRequest();
            // Setters check formats at once. A 5-character or empty Sn, a 2-letter bank code, a
            // non-digit account number, a 33-character name, an amount outside 1 to 999999999999
            // and a 14-character phone number all throw.
            Assert.Throws<FormatException>(() => detail.Sn = "12345");
            Assert.Throws<FormatException>(() => detail.Sn = "");
            Assert.Throws<FormatException>(() => detail.BankCode = "AB");
            Assert.Throws<FormatException>(() => detail.AccountNo = "12a");
            Assert.Throws<FormatException>(() => detail.AccountName = new string('名', 33));
            Assert.Throws<FormatException>(() => detail.Amount = 0);
            Assert.Throws<FormatException>(() => detail.Amount = 1000000000000);
            Assert.Throws<FormatException>(() => detail.Tel = new string('1', 14));
            // These boundary and empty values must not throw: the largest amount, a null remark
            // and an empty province.
            detail.Amount = 999999999999;
            detail.Remark = null;
            detail.Province = "";
        }

        [Fact]
        public void DetailRequest_Validate_ReportsTheFirstMissingField()
        {
            DetailRequest detail = new DetailRequest();
            // Validate checks AGRMNO before Sn and throws on the first gap, with a message naming
            // that field.
            Assert.Equal("客户协议号不能为空", Assert.Throws<FormatException>(() => detail.Validate()).Message);
            detail.AGRMNO = "AG1";
            Assert.Equal("记录号不能为空", Assert.Throws<FormatException>(() => detail.Validate()).Message);
            detail = Detail("0001", 100);
            detail.Validate();
            detail = new DetailRequest { AGRMNO = "AG1", Sn = "1", BankCode = "ABC", AccountNo = "1", AccountName = "n" };
            // With every text field filled but Amount left at its default, the amount check fails,
            // so the default lies outside 1 to 999999999999.
            Assert.Equal("交易金额应为1至999999999999间的整数", Assert.Throws<FormatException>(() => detail.Validate()).Message);
        }

        [Fact]
        public void SingleTradePackage_FieldFormatsAndValidate()
        {
            SingleTradePackage single = new SingleTradePackage();
            Assert.Throws<FormatException>(() => single.Sn = "12345");
            Assert.Throws<FormatException>(() => single.BankCode = "ABCD");
            Assert.Throws<FormatException>(() => single.AccountNo = "");
            Assert.Throws<FormatException>(() => single.Amount = -1);
            Assert.Throws<FormatException>(() => single.ID = new string('1', 23));
            // Unlike DetailRequest, Validate here reports Sn first.
            Assert.Equal("记录号不能为空", Assert.Throws<FormatException>(() => single.Validate()).Message);
            single = new SingleTradePackage { Sn = "1", BankCode = "ABC", AccountNo = "1", AccountName = "n" };
            Assert.Equal("交易金额应为1至999999999999间的整数", Assert.Throws<FormatException>(() => single.Validate()).Message);
        }
    }
}
