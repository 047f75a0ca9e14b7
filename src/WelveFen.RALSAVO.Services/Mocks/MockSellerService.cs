/*
 * Serves hard-coded seller data in place of a remote source: one method returns three sellers and
 * the other returns a catalogue of seller positions. Neither method reads arguments, shared state
 * or storage, so results never vary between calls and the two can be called in any order. Each
 * call builds a new list of new objects, so a caller that edits a returned list or item does not
 * change what the next call returns. Both tasks are already complete when they are returned, so
 * awaiting them never waits.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// Has no fields and no constructor parameters, so it can be created with new and keeps no
    /// state between calls.
    /// </summary>
    public class MockSellerService : ISellerService
    {
        /// <summary>
        /// Takes no upline or user argument, so the same three sellers come back whoever asks. They
        /// are listed in ascending Code order, which here is also ascending Name order, so a caller
        /// sorting by either key sees the same sequence.
        /// </summary>
        public async Task<IEnumerable<Seller>> GetDownlineSellersAsync()
        {
            // Task.FromResult wraps a ready value, and awaiting it inside an async method
            // completes at once, so the method returns a finished task and costs only the async
            // state machine. The result is typed as IEnumerable, but its runtime type is
            // List<Seller>, so a cast would let a caller change it; because the list is new on
            // every call, that change reaches only that caller.
            return await Task.FromResult(new List<Seller>
            {
                new Seller
                {
                    // Codes are ten-digit strings, not numbers, so any ordering is a string
                    // comparison; these three keep the same order either way only because they are
                    // the same length. Names are upper case and follow a surname, comma, given
                    // names pattern.
                    Code = "2000000848",
                    Name = "DOE, JANE A."
                },
                new Seller
                {
                    Code = "2000020423",
                    Name = "DOE, JOHN B."
                },
                new Seller
                {
                    Code = "2000054987",
                    Name = "ROE, ANNA  CLAIRE C."
                }
            });
        }

        /// <summary>
        /// Returns the whole position catalogue with no filtering by channel or user. Each Name
        /// begins with a channel tag, [Broker] or [In-House], followed by a scope tag, [FISG] or
        /// [LOCAL]; here [In-House] only appears with [LOCAL]. Each SellerPosition built here sets
        /// only Code and Name, so a caller that wants one channel or scope has to filter on that
        /// text prefix itself.
        /// </summary>
        public async Task<IEnumerable<SellerPosition>> GetSellerPositionsAsync()
        {
            // The list is ordered by Name, ascending and ignoring case, not by Code. All [Broker]
            // [FISG] entries come first, then [Broker] [LOCAL], then [In-House] [LOCAL], and
            // within each group the titles run alphabetically, with "AREA GROUP HEAD" before "Area
            // Manager" because case is ignored. A caller that needs Code order must sort the list
            // itself.
            return await Task.FromResult(new List<SellerPosition>
            {
                new SellerPosition
                {
                    // Codes are numeric strings of one to three digits and are unique across all
                    // 74 entries, but they are not contiguous; for example 1, 2, 8 and 142 never
                    // appear. Sorting them as strings puts "10" before "9" and "100" before "93",
                    // so parse them with int.Parse for numeric order. Some names use an en dash,
                    // as in "Branch Manager – Broker Sales Officer", while others use a
                    // hyphen-minus, as in "KW - MC", so a search typed with one of these
                    // characters will not match the other.
                    Code = "138",
                    Name = "[Broker] [FISG] Asst. Business Partner"
                },
new SellerPosition
                {
                    Code = "137",
                    Name = "[Broker] [FISG] Business Partner"
                },
new SellerPosition
                {
                    Code = "134",
                    Name = "[Broker] [FISG] Continental Head"
                },
new SellerPosition
                {
                    Code = "133",
                    Name = "[Broker] [FISG] FISG - Profit Share"
                },
new SellerPosition
                {
                    Code = "109",
                    Name = "[Broker] [FISG] Managing Director"
                },
new SellerPosition
                {
                    Code = "107",
                    Name = "[Broker] [FISG] Property Associate"
                },
new SellerPosition
                {
                    Code = "106",
                    Name = "[Broker] [FISG] Property Consultant"
                },
new SellerPosition
                {
                    Code = "108",
                    Name = "[Broker] [FISG] Property Referrer"
                },
new SellerPosition
                {
                    Code = "136",
                    Name = "[Broker] [FISG] Senior Business Partner"
                },
new SellerPosition
                {
                    Code = "135",
                    Name = "[Broker] [FISG] Sponsor"
                },
new SellerPosition
                {
                    Code = "145",
                    Name = "[Broker] [LOCAL] AREA GROUP HEAD"
                },
new SellerPosition
                {
                    Code = "9",
                    Name = "[Broker] [LOCAL] Area Manager"
                },
new SellerPosition
                {
                    Code = "101",
                    Name = "[Broker] [LOCAL] Area Sales Head"
                },
new SellerPosition
                {
                    Code = "93",
                    Name = "[Broker] [LOCAL] Assistant Vice President"
                },
new SellerPosition
                {
                    Code = "167",
                    Name = "[Broker] [LOCAL] Branch Manager – Broker Sales Officer"
                },
new SellerPosition
                {
                    Code = "165",
                    Name = "[Broker] [LOCAL] Branch Manager – Dual Sales Channel Head"
                },
new SellerPosition
                {
                    Code = "169",
                    Name = "[Broker] [LOCAL] Broker Managing Head"
                },
new SellerPosition
                {
                    Code = "172",
                    Name = "[Broker] [LOCAL] Broker Sales Consultant"
                },
new SellerPosition
                {
                    Code = "170",
                    Name = "[Broker] [LOCAL] Broker Sales Director"
                },
new SellerPosition
                {
                    Code = "100",
                    Name = "[Broker] [LOCAL] Broker Sales Head"
                },
new SellerPosition
                {
                    Code = "95",
                    Name = "[Broker] [LOCAL] Broker Sales Manager"
                },
new SellerPosition
                {
                    Code = "171",
                    Name = "[Broker] [LOCAL] Broker Sales Manager SF"
                },
new SellerPosition
                {
                    Code = "131",
                    Name = "[Broker] [LOCAL] Broker Sales Officer"
                },
new SellerPosition
                {
                    Code = "143",
                    Name = "[Broker] [LOCAL] Dual Sales Channel Head"
                },
new SellerPosition
                {
                    Code = "10",
                    Name = "[Broker] [LOCAL] GM"
                },
new SellerPosition
                {
                    Code = "154",
                    Name = "[Broker] [LOCAL] KW - MC"
                },
new SellerPosition
                {
                    Code = "152",
                    Name = "[Broker] [LOCAL] KW - RO"
                },
new SellerPosition
                {
                    Code = "156",
                    Name = "[Broker] [LOCAL] KW - SC"
                },
new SellerPosition
                {
                    Code = "155",
                    Name = "[Broker] [LOCAL] KW - UB"
                },
new SellerPosition
                {
                    Code = "36",
                    Name = "[Broker] [LOCAL] Sales Agent"
                },
new SellerPosition
                {
                    Code = "38",
                    Name = "[Broker] [LOCAL] Sales Director"
                },
new SellerPosition
                {
                    Code = "33",
                    Name = "[Broker] [LOCAL] Sales Manager"
                },
new SellerPosition
                {
                    Code = "132",
                    Name = "[Broker] [LOCAL] Senior Broker Sales Manager"
                },
new SellerPosition
                {
                    Code = "97",
                    Name = "[Broker] [LOCAL] Vice President"
                },
new SellerPosition
                {
                    Code = "34",
                    Name = "[In-House] [LOCAL] Account Manager"
                },
new SellerPosition
                {
                    Code = "115",
                    Name = "[In-House] [LOCAL] AREA GROUP HEAD"
                },
new SellerPosition
                {
                    Code = "185",
                    Name = "[In-House] [LOCAL] Area Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "94",
                    Name = "[In-House] [LOCAL] Area Sales Head"
                },
new SellerPosition
                {
                    Code = "67",
                    Name = "[In-House] [LOCAL] Assistant Vice President"
                },
new SellerPosition
                {
                    Code = "164",
                    Name = "[In-House] [LOCAL] Branch Manager – Dual Sales Channel Head"
                },
new SellerPosition
                {
                    Code = "166",
                    Name = "[In-House] [LOCAL] Branch Manager – Sales Team Head"
                },
new SellerPosition
                {
                    Code = "175",
                    Name = "[In-House] [LOCAL] Digital Sales Manager"
                },
new SellerPosition
                {
                    Code = "174",
                    Name = "[In-House] [LOCAL] Digital Sales Specialist"
                },
new SellerPosition
                {
                    Code = "144",
                    Name = "[In-House] [LOCAL] Dual Sales Channel Head"
                },
new SellerPosition
                {
                    Code = "177",
                    Name = "[In-House] [LOCAL] Executive Regional Director PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "180",
                    Name = "[In-House] [LOCAL] Executive Regional Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "158",
                    Name = "[In-House] [LOCAL] Executive Sales Consultant"
                },
new SellerPosition
                {
                    Code = "159",
                    Name = "[In-House] [LOCAL] Independent Sales Team Leader"
                },
new SellerPosition
                {
                    Code = "160",
                    Name = "[In-House] [LOCAL] Independent Sales Team Manager"
                },
new SellerPosition
                {
                    Code = "140",
                    Name = "[In-House] [LOCAL] Junior Account Manager"
                },
new SellerPosition
                {
                    Code = "3",
                    Name = "[In-House] [LOCAL] Junior Project Sales Consultant"
                },
new SellerPosition
                {
                    Code = "4",
                    Name = "[In-House] [LOCAL] Junior Project Sales Manager"
                },
new SellerPosition
                {
                    Code = "183",
                    Name = "[In-House] [LOCAL] Premier Area Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "176",
                    Name = "[In-House] [LOCAL] Premier Digital Sales Specialist"
                },
new SellerPosition
                {
                    Code = "179",
                    Name = "[In-House] [LOCAL] Regional Director PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "182",
                    Name = "[In-House] [LOCAL] Regional Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "22",
                    Name = "[In-House] [LOCAL] Sales Consultant"
                },
new SellerPosition
                {
                    Code = "7",
                    Name = "[In-House] [LOCAL] Sales Director"
                },
new SellerPosition
                {
                    Code = "163",
                    Name = "[In-House] [LOCAL] Sales Group Head"
                },
new SellerPosition
                {
                    Code = "23",
                    Name = "[In-House] [LOCAL] Sales Manager"
                },
new SellerPosition
                {
                    Code = "111",
                    Name = "[In-House] [LOCAL] Sales Team Head"
                },
new SellerPosition
                {
                    Code = "161",
                    Name = "[In-House] [LOCAL] Sales Team Leader"
                },
new SellerPosition
                {
                    Code = "162",
                    Name = "[In-House] [LOCAL] Sales Team Manager"
                },
new SellerPosition
                {
                    Code = "141",
                    Name = "[In-House] [LOCAL] Senior Account Manager"
                },
new SellerPosition
                {
                    Code = "184",
                    Name = "[In-House] [LOCAL] Senior Area Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "173",
                    Name = "[In-House] [LOCAL] Senior Digital Sales Specialist"
                },
new SellerPosition
                {
                    Code = "5",
                    Name = "[In-House] [LOCAL] Senior Project Sales Consultant"
                },
new SellerPosition
                {
                    Code = "6",
                    Name = "[In-House] [LOCAL] Senior Project Sales Manager"
                },
new SellerPosition
                {
                    Code = "178",
                    Name = "[In-House] [LOCAL] Senior Regional Director PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "181",
                    Name = "[In-House] [LOCAL] Senior Regional Manager PRMX Int'l"
                },
new SellerPosition
                {
                    Code = "13",
                    Name = "[In-House] [LOCAL] Senior Sales Consultant I"
                },
new SellerPosition
                {
                    Code = "25",
                    Name = "[In-House] [LOCAL] Senior Sales Director"
                },
new SellerPosition
                {
                    Code = "114",
                    Name = "[In-House] [LOCAL] Senior Sales Manager"
                },
new SellerPosition
                {
                    Code = "139",
                    Name = "[In-House] [LOCAL] Special Sales Group Head"
                }
            });
        }
    }
}
