/*
 * Holds the relative API path that each request class returns from GetRequestPath; the tests pair
 * every request with one of these, such as ContractDownloadRequest with DOWNLOAD_CONTRACT.
 */
namespace ObteniaClient.Tools
{
    /// <summary>
    /// API paths of the requests.
    /// </summary>
    public class RequestPathConstant
    {
        /// <summary>
        /// These are const fields, so their values are compiled into every assembly that uses them,
        /// and changing one means rebuilding those callers too.
        /// </summary>
        public const string ADD_DOCUMENT_BY_FILE = "/document/addbyfile";
        public const string ADD_DOCUMENT_BY_TEMPLATE = "/document/addbytemplate";
        public const string ADD_SIGNATORY = "/signatory/add";
        public const string CATEGORY_LIST = "/category/list";
        public const string COMPANY_DETAIL = "/company/detail";
        public const string CONTRACT_DETAIL = "/contract/detail";
        public const string CONTRACT_NOTICE = "/contract/notice";
        /// <summary>
        /// Attachment and whole-contract downloads have separate paths, used by
        /// AttachmentDownloadRequest and ContractDownloadRequest.
        /// </summary>
        public const string DOWNLOAD_ATTACHMENT = "/attachment/download";
        public const string DOWNLOAD_CONTRACT = "/contract/download";
        public const string INVALID_CONTRACT = "/contract/invalid";
        public const string MINIAPP_USER_AUTH = "/user/auth/miniapp";
        public const string TEMPLATE_DETAIL = "/template/detail";
        public const string TEMPLATE_DOWNLOAD = "/template/download";
        public const string TEMPLATE_EDIT = "/template/edit";
        public const string TEMPLATE_REMOVE = "/template/remove";
        public const string TEMPLATE_STATUS = "/template/status";
        public const string TEMPLATE_WORD_CREATE = "/template/word/create";
        public const string USER_AUTH_PAGE = "/user/auth/page";
        public const string USER_AUTH_RESULT = "/user/auth/result";
        public const string VERIFIER_URL = "/verifier";
    }
}
