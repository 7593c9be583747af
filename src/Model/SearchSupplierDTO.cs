/*
 * Bundles supplier search criteria with paging: PageIndex and PageSize choose the page, and
 * RecordCount is a separate count; all three default to zero.
 */
using System;

namespace CalmeTix.Model
{
    [Serializable]
    public class SearchSupplierDTO
    {
        public long Supplier_Code { get; set; }
        public string Word { get; set; }
        public string ServiceType { get; set; }

        public string City { get; set; }

        public string Lang { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }

        public int RecordCount { get; set; }
    }
}
