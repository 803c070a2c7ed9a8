/*
 * Signs a batch-pay message of two details with the merchant certificate and posts it to the
 * address in the first argument. It then prints the parsed answer or, when Send gives null, the
 * client's last error.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.peldanex;
using com.peldanex.package;

// Sends a batch pay of two details to the gateway at the address given (the stand-in in
// stubs/gateway), signed with the test merchant certificate of stubs/certs.
class Program
{
    static void Main(string[] args)
    {
        string certs = AppDomain.CurrentDomain.BaseDirectory + "certs/";
        PELDANEX peldanex = new PELDANEX();
        peldanex.url = args[0];
        // SigneCert must hold the private key that signs the request, so it comes from the
        // password-protected pfx; VerifyCert only needs the public certificate that checks the
        // gateway's answer.
        peldanex.SigneCert = new X509Certificate2(certs + "merchant.pfx", "test");
        peldanex.VerifyCert = new X509Certificate2(certs + "gateway.cer");

        // The request serial is REQ plus a 14-digit timestamp, 17 characters in all, well under
        // the 40 that the request accepts.
        BatchPayRequest request = new BatchPayRequest("merchant01", "secret", "REQ" + DateTime.Now.ToString("yyyyMMddHHmmss"),
            0, "09900", "000191400950001");
        request.AddDetail(new DetailRequest("0001", null, "ABC", AccountType.Card, "6228480010000000001", "张三",
            "北京", "北京", "中国农业银行", AccountProp.Personal, 100, Currency.CNY, null, null, IDType.IDCard,
            "110101199001011234", "13800000000", null, "代付", "AG0001"));
        request.AddDetail(new DetailRequest("0002", null, "ICB", AccountType.Card, "6222020000000000002", "李四",
            "上海", "上海", "中国工商银行", AccountProp.Personal, 250, Currency.CNY, null, null, IDType.IDCard,
            "310101199002021234", "13900000000", null, "代付", "AG0002"));

        Response response = peldanex.Send(request);
        if (response != null)
        {
            Console.WriteLine("RetCode: " + response.RetCode + "  ErrMsg: " + response.ErrMsg);
        }
        else
        {
            Console.WriteLine("LastErr: " + peldanex.LastErr + "  LastErrMsg: " + peldanex.LastErrMsg);
        }
    }
}
