/*
 * Runs three request objects through Print, which reads each one only through IHttpRequest: the
 * path from GetRequestPath, and the method, query parameters, file parts and JSON body from one
 * GetHttpParamers call. It expects a contract id and a readable file path as its two arguments.
 * With fewer, the args index throws before anything prints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObteniaClient.Http;
using PelroVo.Bean.Request;

// Builds three requests from a contract id and a file, and prints what each hands to the client
// that sends it: its path, method, parameters, file parts and JSON body.
class Program
{
    static void Main(string[] args)
    {
        string contractId = args[0];
        // The file stays open for all three prints, since the document request holds this stream
        // and Print reads its Length.
        using (Stream file = File.OpenRead(args[1]))
        {
            Print(new ContractDetailRequest { ContractId = contractId, QueryLocation = true });
            Print(new DocumentAddByFileRequest(contractId, Path.GetFileNameWithoutExtension(args[1]), file, Path.GetExtension(args[1])));

            SignAction action = new SignAction("SEAL", 1);
            action.AddOperators(new User { Contact = "13800000000", ContactType = "MOBILE" });
            Signatory signatory = new Signatory
            {
                TenantType = "COMPANY",
                TenantName = "示例公司",
                Receiver = new User { Contact = "13800000000", ContactType = "MOBILE" },
                Actions = new List<SignAction> { action }
            };
            Print(new SignatoryAddRequest(contractId, signatory));
        }
    }

    static void Print(IHttpRequest request)
    {
        HttpParamers paramers = request.GetHttpParamers();
        Console.WriteLine(request.GetType().Name + ": " + paramers.Method + " " + request.GetRequestPath());
        foreach (KeyValuePair<string, string> paramer in paramers.Paramers)
        {
            // Some requests add parameters whose value is null, so these are shown as (null)
            // rather than as an empty string.
            Console.WriteLine("  " + paramer.Key + " = " + (paramer.Value ?? "(null)"));
        }
        foreach (KeyValuePair<string, StreamFile> part in paramers.Files)
        {
            Console.WriteLine("  file part " + part.Key + ": " + part.Value.Stream.Length + " bytes");
        }
        if (paramers.JsonParamer != null)
        {
            Console.WriteLine("  body " + paramers.JsonParamer);
        }
    }
}
