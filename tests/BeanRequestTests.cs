/*
 * Checks, without any network, what each request object hands to the HTTP client: its path, its
 * method, and its parameters, file parts or JSON body. The helpers Get, Json and Multipart each
 * assert one of the three request shapes and return the part to inspect. Pairs flattens parameters
 * into ordered key=value strings, so every expected array also fixes the order in which a request
 * adds its parameters.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Bean.Request;
using Xunit;

namespace Tests
{
    public class BeanRequestTests
    {
        private static string[] Pairs(HttpParamers paramers)
        {
            // A null value prints as <null>, so a key added with null can be told apart from a key
            // that was never added.
            return paramers.Paramers.Select(p => p.Key + "=" + (p.Value ?? "<null>")).ToArray();
        }

        private static HttpParamers Get(IHttpRequest request, string path)
        {
            Assert.Equal(path, request.GetRequestPath());
            HttpParamers paramers = request.GetHttpParamers();
            // A GET request must send nothing as files or JSON, only query parameters.
            Assert.Equal("GET", paramers.Method);
            Assert.Empty(paramers.Files);
            Assert.Null(paramers.JsonParamer);
            return paramers;
        }

        /// <summary>
        /// A JSON request must carry no query parameters; the body text is parsed so tests can
        /// check keys without depending on spacing.
        /// </summary>
        private static JObject Json(IHttpRequest request, string path)
        {
            Assert.Equal(path, request.GetRequestPath());
            HttpParamers paramers = request.GetHttpParamers();
            Assert.Equal("POST", paramers.Method);
            Assert.Empty(paramers.Paramers);
            return JObject.Parse(paramers.JsonParamer);
        }

        private static HttpParamers Multipart(IHttpRequest request, string path, Stream file)
        {
            Assert.Equal(path, request.GetRequestPath());
            HttpParamers paramers = request.GetHttpParamers();
            Assert.Equal("POST", paramers.Method);
            Assert.Null(paramers.JsonParamer);
            Assert.Equal("file", Assert.Single(paramers.Files).Key);
            // Same asserts that the request passes on the caller's stream object itself rather
            // than a copy of its bytes.
            Assert.Same(file, paramers.Files[0].Value.Stream);
            return paramers;
        }

        [Fact]
        public void ContractDetail()
        {
            var request = new ContractDetailRequest { ContractId = "C1", TenantName = "甲公司", QueryLocation = true };
            // Bool values come out through ToString as True or False, not as the JSON spellings
            // true or false.
            Assert.Equal(new[] { "contractId=C1", "tenantName=甲公司", "queryLocation=True" },
                Pairs(Get(request, RequestPathConstant.CONTRACT_DETAIL)));
        }

        [Fact]
        public void ContractDownload_JoinsDownloadItems()
        {
            var request = new ContractDownloadRequest { BizId = "B1" };
            request.AddDownloadItem("ATTACHMENTS");
            request.AddDownloadItem("APPROVALS");
            // Download items are joined with commas in the order they were added.
            Assert.Equal(new[] { "bizId=B1", "downloadItems=ATTACHMENTS,APPROVALS" },
                Pairs(Get(request, RequestPathConstant.DOWNLOAD_CONTRACT)));
        }

        [Fact]
        public void AttachmentDownload()
        {
            var request = new AttachmentDownloadRequest { ContractId = "C1", Origin = false };
            // origin comes first in this request's parameters.
            Assert.Equal(new[] { "origin=False", "contractId=C1" },
                Pairs(Get(request, RequestPathConstant.DOWNLOAD_ATTACHMENT)));
        }

        [Fact]
        public void ContractInvalid()
        {
            var request = new ContractInvalidRequest { ContractId = "C1", Reason = "重复" };
            JObject body = Json(request, RequestPathConstant.INVALID_CONTRACT);
            Assert.Equal("C1", (string)body["contractId"]);
            Assert.Equal("重复", (string)body["reason"]);
            // Neither flag is set above, so these are the request's defaults: deleteDoc false and
            // autoSign true.
            Assert.False((bool)body["deleteDoc"]);
            Assert.True((bool)body["autoSign"]);
        }

        [Fact]
        public void ContractNotice_LeavesNullsOutOfTheCamelCaseBody()
        {
            var request = new ContractNoticeRequest { ContractId = "C1", SignatoryId = "S1,S2" };
            JObject body = Json(request, RequestPathConstant.CONTRACT_NOTICE);
            // Only the two set properties appear: null properties are left out of the body, and
            // names are camelCase.
            Assert.Equal(new[] { "contractId", "signatoryId" }, body.Properties().Select(p => p.Name).OrderBy(n => n));
            Assert.Equal("S1,S2", (string)body["signatoryId"]);
        }

        [Fact]
        public void DocumentAddByFile_AddsNullValues()
        {
            var file = new MemoryStream(new byte[] { 1, 2, 3 });
            var request = new DocumentAddByFileRequest("C1", "合同", file, ".pdf") { DocumentSort = 2 };
            HttpParamers paramers = Multipart(request, RequestPathConstant.ADD_DOCUMENT_BY_FILE, file);
            // Unlike the GET requests, this one adds bizId and tenantName even when they are null,
            // and its keys keep a fixed order whatever is set.
            Assert.Equal(new[] { "contractId=C1", "bizId=<null>", "title=合同", "fileSuffix=.pdf", "tenantName=<null>", "documentSort=2" },
                Pairs(paramers));
        }

        [Fact]
        public void DocumentAddByTemplate()
        {
            var request = new DocumentAddByTemplateRequest("C1", "合同", "T1");
            request.AddTemplateParam(new TemplateParam { Name = "金额", Value = "100" });
            // A null template parameter is dropped, so the body holds one entry, not two.
            request.AddTemplateParam(null);
            JObject body = Json(request, RequestPathConstant.ADD_DOCUMENT_BY_TEMPLATE);
            Assert.Equal("T1", (string)body["templateId"]);
            JToken param = Assert.Single(body["templateParams"]);
            Assert.Equal("金额", (string)param["name"]);
            Assert.Equal("100", (string)param["value"]);
        }

        [Fact]
        public void SignatoryAdd()
        {
            var action = new SignAction("SEAL", 1);
            var signatory = new Signatory
            {
                TenantType = "COMPANY",
                Receiver = new User { Contact = "13800000000", ContactType = "MOBILE" },
                Actions = new List<SignAction> { action }
            };
            JObject body = Json(new SignatoryAddRequest("C1", signatory), RequestPathConstant.ADD_SIGNATORY);
            Assert.Equal("C1", (string)body["contractId"]);
            Assert.Equal("COMPANY", (string)body["signatory"]["tenantType"]);
            Assert.Equal("13800000000", (string)body["signatory"]["receiver"]["contact"]);
            Assert.Equal("SEAL", (string)body["signatory"]["actions"][0]["type"]);
            // The SignAction constructor's two arguments become type and serialNo in the nested
            // action.
            Assert.Equal(1, (int)body["signatory"]["actions"][0]["serialNo"]);
        }

        [Fact]
        public void TemplateCreateByWord()
        {
            var file = new MemoryStream(new byte[] { 1 });
            var request = new TemplateCreateByWordRequest { Title = "模板", File = file, RenameRepeatParam = true };
            // tenantName is added first even though it is null. The file itself goes only into the
            // file part, never into the parameters.
            Assert.Equal(new[] { "tenantName=<null>", "title=模板", "renameRepeatParam=True" },
                Pairs(Multipart(request, RequestPathConstant.TEMPLATE_WORD_CREATE, file)));
        }

        [Fact]
        public void TemplateDetail_DownloadAndRemove_SendTheTemplateId()
        {
            Assert.Equal(new[] { "templateId=T1" }, Pairs(Get(new TemplateDetailRequest("T1"), RequestPathConstant.TEMPLATE_DETAIL)));
            Assert.Equal(new[] { "templateId=T2" }, Pairs(Get(new TemplateDownloadRequest("T2"), RequestPathConstant.TEMPLATE_DOWNLOAD)));
            Assert.Equal(new[] { "templateId=T3" }, Pairs(Get(new TemplateRemoveRequest("T3"), RequestPathConstant.TEMPLATE_REMOVE)));
        }

        [Fact]
        public void TemplateEdit_SendsExactlyItsThreeKeys()
        {
            var request = new TemplateEditRequest { TemplateId = "T1", Title = "新名" };
            request.AddParamers(new TemplateParam { Name = "甲方", Value = "A" });
            JObject body = Json(request, RequestPathConstant.TEMPLATE_EDIT);
            // The expected array is compared in order, so the body must list exactly these keys in
            // this sequence.
            Assert.Equal(new[] { "templateId", "title", "templateParams" }, body.Properties().Select(p => p.Name));
            Assert.Equal("新名", (string)body["title"]);
            Assert.Equal("甲方", (string)body["templateParams"][0]["name"]);
        }

        [Fact]
        public void TemplateStatusManage()
        {
            JObject body = Json(new TemplateStatusManageRequest("T1", "Inactive"), RequestPathConstant.TEMPLATE_STATUS);
            Assert.Equal(new[] { "templateId", "operate" }, body.Properties().Select(p => p.Name));
            Assert.Equal("Inactive", (string)body["operate"]);
        }

        [Fact]
        public void UserAuthPage()
        {
            var request = new UserAuthPageRequest { Mode = "BANK", User = new User { Contact = "a@b.c", ContactType = "EMAIL" } };
            request.AddModifyField("username");
            JObject body = Json(request, RequestPathConstant.USER_AUTH_PAGE);
            Assert.Equal("BANK", (string)body["mode"]);
            Assert.Equal("a@b.c", (string)body["user"]["contact"]);
            Assert.False((bool)body["manaulSwitch"]);
            Assert.Equal("username", (string)Assert.Single(body["modifyFields"]));
            // JObject's indexer gives C# null only for a missing key, so callbackUrl must be left
            // out rather than written as JSON null. The flag is spelled manaulSwitch in the body.
            Assert.Null(body["callbackUrl"]);
        }

        [Fact]
        public void UserAuthMiniappTicket()
        {
            var request = new UserAuthMiniappTicketRequest(new User { Contact = "13800000000", ContactType = "MOBILE" }) { Username = "张三" };
            request.AddOtherMode("FACE");
            JObject body = Json(request, RequestPathConstant.MINIAPP_USER_AUTH);
            Assert.Equal("张三", (string)body["username"]);
            Assert.Equal("MOBILE", (string)body["user"]["contactType"]);
            // The user passed to the constructor is serialised as a nested object beside username
            // and otherModes.
            Assert.Equal("FACE", (string)Assert.Single(body["otherModes"]));
        }

        [Fact]
        public void UserAuthResult_WithAndWithoutUser()
        {
            var request = new UserAuthResultRequest { AuthId = "A1" };
            Assert.Equal(new[] { "authId=A1" }, Pairs(Get(request, RequestPathConstant.USER_AUTH_RESULT)));
            request.User = new User { Contact = "13800000000", ContactType = "MOBILE" };
            // The same request is read twice. Parameters are rebuilt on each call, and setting
            // User appends contact and contactType after authId.
            Assert.Equal(new[] { "authId=A1", "contact=13800000000", "contactType=MOBILE" }, Pairs(request.GetHttpParamers()));
        }

        [Fact]
        public void CompanyDetail()
        {
            var request = new CompanyDetailRequsest { CompanyName = "甲公司", RegisterNo = "" };
            // The empty RegisterNo is left out just as a null would be.
            Assert.Equal(new[] { "companyName=甲公司" }, Pairs(Get(request, RequestPathConstant.COMPANY_DETAIL)));
        }

        [Fact]
        public void CategoryList_FromItsOwnFields_KeepsTheBuiltPage()
        {
            var request = new CategoryListRequest { SelectOffset = 0, SelectLimit = 20, TenantName = "甲公司" };
            Assert.Equal(new[] { "selectOffset=0", "selectLimit=20", "tenantName=甲公司" },
                Pairs(Get(request, RequestPathConstant.CATEGORY_LIST)));
            request.SelectLimit = 50;
            // After the first read, changing SelectLimit to 50 still yields selectLimit=20,
            // because the page built on that read is what later calls return.
            Assert.Equal("selectLimit=20", Pairs(request.GetHttpParamers())[1]);
        }

        [Fact]
        public void CategoryList_WithAGivenPage_IgnoresItsOwnFields()
        {
            var request = new CategoryListRequest(new PageBean { SelectLimit = 10 }) { SelectOffset = 5, TenantName = "甲公司" };
            // When a PageBean is given to the constructor, only that page's values are sent; the
            // request's own offset 5 and company name are not.
            Assert.Equal(new[] { "selectLimit=10" }, Pairs(request.GetHttpParamers()));
        }

        [Fact]
        public void Verifier()
        {
            var file = new MemoryStream(new byte[] { 1 });
            Assert.Equal(new[] { "showImg=False" },
                Pairs(Multipart(new VerifierRequest { File = file, ShowImg = false }, RequestPathConstant.VERIFIER_URL, file)));
            // Leaving ShowImg unset adds no parameter at all, while false is sent as
            // showImg=False.
            Assert.Empty(new VerifierRequest { File = file }.GetHttpParamers().Paramers);
        }

        [Fact]
        public void EmptyValues_LeftOutOfGetRequests_NullsKeptWhereAlwaysAdded()
        {
            var detail = new ContractDetailRequest { ContractId = "", BizId = null, TenantName = "", QueryActionOperate = false };
            // Empty strings and nulls are dropped from the detail query, but a bool false is still
            // sent.
            Assert.Equal(new[] { "queryActionOperate=False" }, Pairs(detail.GetHttpParamers()));
            // origin is True when it is not set.
            Assert.Equal(new[] { "origin=True" }, Pairs(new AttachmentDownloadRequest { ContractId = "" }.GetHttpParamers()));
            // Where a key is always added, the missing template id shows as <null>.
            Assert.Equal(new[] { "templateId=<null>" }, Pairs(new TemplateDetailRequest().GetHttpParamers()));
            // An empty download list is sent as a null value rather than as an empty string.
            Assert.Equal(new[] { "downloadItems=<null>" },
                Pairs(new ContractDownloadRequest { DownloadItems = new List<string>() }.GetHttpParamers()));
        }
    }
}
