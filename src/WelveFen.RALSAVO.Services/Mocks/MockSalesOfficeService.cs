/*
 * Serves fixed, in-memory lists of sales offices and sales countries through ISalesOfficeService,
 * with no I/O and no stored state. Each method builds a new list on every call and wraps it in an
 * already completed task, so awaiting returns at once and callers never share one list instance.
 * GetBySaleCountryAsync hands off to GetAsync without filtering, so any country code yields the
 * same 74 offices. Since nothing persists between calls, the methods can be called in any order
 * and any number of times.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// The class holds no fields, so separate instances behave identically and no call changes what
    /// a later call returns.
    /// </summary>
    public class MockSalesOfficeService : ISalesOfficeService
    {
        /// <summary>
        /// Builds 74 offices whose codes run "1" through "74" as strings, in insertion order; a
        /// caller sorting by Code as text would get "1", "10", "11", … before "2", so numeric order
        /// needs a parse.
        /// </summary>
        public Task<IEnumerable<SalesOffice>> GetAsync()
        {
            // A new list per call means a caller that casts the result back to List and edits it
            // affects only its own copy, not the next call's data.
            var data = new List<SalesOffice>();

            // Only Code and Name are set on each office, so any other SalesOffice property keeps
            // its default value here.
            data.Add(new SalesOffice { Code = "1", Name = "San Juan Head Office" });
            data.Add(new SalesOffice { Code = "2", Name = "Alabang Corte Bella" });
            data.Add(new SalesOffice { Code = "3", Name = "Alabang Farm Estate" });
            data.Add(new SalesOffice { Code = "4", Name = "Alabang Futura" });
            data.Add(new SalesOffice { Code = "5", Name = "Alabang LAEU" });
            data.Add(new SalesOffice { Code = "6", Name = "Antipolo Mission Hills" });
            // This name and a few others ("Cainta SMMA ", "Makati Brentville ") end with a space,
            // so an exact string match against "Batangas LAEU" without the space finds nothing
            // unless names are trimmed first.
            data.Add(new SalesOffice { Code = "7", Name = "Batangas LAEU " });
            data.Add(new SalesOffice { Code = "8", Name = "Cainta FEC" });
            data.Add(new SalesOffice { Code = "9", Name = "Cainta SMMA " });
            data.Add(new SalesOffice { Code = "10", Name = "Cebu ADSL" });
            data.Add(new SalesOffice { Code = "11", Name = "Ciudad de Calamba" });
            data.Add(new SalesOffice { Code = "12", Name = "Makati Brentville " });
            data.Add(new SalesOffice { Code = "13", Name = "S/Mateo Timberland Heights" });
            data.Add(new SalesOffice { Code = "14", Name = "San Rafael Estates" });
            data.Add(new SalesOffice { Code = "15", Name = "Sto.Tomas Blue Palm Estate" });
            data.Add(new SalesOffice { Code = "16", Name = "Tanza BEDE" });
            data.Add(new SalesOffice { Code = "17", Name = "Tanza Nusa Dua" });
            data.Add(new SalesOffice { Code = "18", Name = "Tanza SPVI" });
            data.Add(new SalesOffice { Code = "19", Name = "Taytay HIGH" });
            data.Add(new SalesOffice { Code = "20", Name = "Timberland Sports & Nature Club" });
            data.Add(new SalesOffice { Code = "21", Name = "Gen.Trias CRYS" });
            // Names overlap in part ("Cebu", "Cebu ADSL", "Cebu CDMR"; "Singapore", "Singapore A",
            // "Singapore B"), so a prefix or contains search on Name can return several rows; Code
            // is the unique key in this list.
            data.Add(new SalesOffice { Code = "22", Name = "Cebu" });
            data.Add(new SalesOffice { Code = "23", Name = "Davao" });
            data.Add(new SalesOffice { Code = "24", Name = "Davao ORGR" });
            data.Add(new SalesOffice { Code = "25", Name = "Gen. Santos" });
            data.Add(new SalesOffice { Code = "26", Name = "Tagum" });
            data.Add(new SalesOffice { Code = "27", Name = "Zamboanga" });
            data.Add(new SalesOffice { Code = "28", Name = "Pampanga" });
            data.Add(new SalesOffice { Code = "29", Name = "Butuan" });
            data.Add(new SalesOffice { Code = "30", Name = "Switzerland" });
            data.Add(new SalesOffice { Code = "31", Name = "Spain" });
            data.Add(new SalesOffice { Code = "32", Name = "Canada" });
            data.Add(new SalesOffice { Code = "33", Name = "Australia" });
            data.Add(new SalesOffice { Code = "34", Name = "Dubai" });
            data.Add(new SalesOffice { Code = "35", Name = "Central London" });
            data.Add(new SalesOffice { Code = "36", Name = "Central Tokyo, Japan" });
            data.Add(new SalesOffice { Code = "37", Name = "Hongkong" });
            data.Add(new SalesOffice { Code = "38", Name = "Los Angeles, California" });
            data.Add(new SalesOffice { Code = "39", Name = "Milan" });
            data.Add(new SalesOffice { Code = "40", Name = "Paris" });
            data.Add(new SalesOffice { Code = "41", Name = "Riyadh" });
            data.Add(new SalesOffice { Code = "42", Name = "Rome" });
            data.Add(new SalesOffice { Code = "43", Name = "Singapore" });
            data.Add(new SalesOffice { Code = "44", Name = "Southern London" });
            data.Add(new SalesOffice { Code = "45", Name = "Tokyo" });
            data.Add(new SalesOffice { Code = "46", Name = "Mamplasan Brentville" });
            data.Add(new SalesOffice { Code = "47", Name = "S/Pedro Interchange" });
            data.Add(new SalesOffice { Code = "48", Name = "Cebu CDMR" });
            data.Add(new SalesOffice { Code = "49", Name = "Davao FDVA" });
            data.Add(new SalesOffice { Code = "50", Name = "Tarlac" });
            data.Add(new SalesOffice { Code = "51", Name = "Palawan" });
            data.Add(new SalesOffice { Code = "52", Name = "Belgium" });
            data.Add(new SalesOffice { Code = "53", Name = "FAI Sales Office" });
            data.Add(new SalesOffice { Code = "54", Name = "Austria" });
            data.Add(new SalesOffice { Code = "55", Name = "Ireland" });
            data.Add(new SalesOffice { Code = "56", Name = "Germany" });
            data.Add(new SalesOffice { Code = "57", Name = "Kuwait" });
            data.Add(new SalesOffice { Code = "58", Name = "Denmark" });
            data.Add(new SalesOffice { Code = "59", Name = "Sweden" });
            data.Add(new SalesOffice { Code = "60", Name = "Nagoya" });
            data.Add(new SalesOffice { Code = "61", Name = "Roppongi" });
            data.Add(new SalesOffice { Code = "62", Name = "Qatar" });
            data.Add(new SalesOffice { Code = "63", Name = "EDSA Head Office" });
            data.Add(new SalesOffice { Code = "64", Name = "Malaysia" });
            data.Add(new SalesOffice { Code = "65", Name = "France A" });
            data.Add(new SalesOffice { Code = "66", Name = "France B" });
            data.Add(new SalesOffice { Code = "67", Name = "Monaco" });
            data.Add(new SalesOffice { Code = "68", Name = "Cagayan De Oro" });
            data.Add(new SalesOffice { Code = "69", Name = "Netherlands" });
            data.Add(new SalesOffice { Code = "70", Name = "Sydney" });
            data.Add(new SalesOffice { Code = "71", Name = "Melbourne" });
            data.Add(new SalesOffice { Code = "72", Name = "Queensland" });
            data.Add(new SalesOffice { Code = "73", Name = "Singapore A" });
            data.Add(new SalesOffice { Code = "74", Name = "Singapore B" });

            // The explicit type argument is needed because Task<T> is not covariant: without it,
            // inference gives Task<List<SalesOffice>>, which does not convert to
            // Task<IEnumerable<SalesOffice>>.
            return Task.FromResult<IEnumerable<SalesOffice>>(data);
        }

        /// <summary>
        /// The salesCountryCode argument is not read, so null, an empty string, an unknown code and
        /// a valid code such as "PHIL" all return the full 74-office list, freshly built by
        /// GetAsync.
        /// </summary>
        public Task<IEnumerable<SalesOffice>> GetBySaleCountryAsync(string salesCountryCode)
        {
            return GetAsync();
        }

        /// <summary>
        /// Returns 34 countries with four-letter codes, listed in ordinal order of Code rather than
        /// of Name; offices from GetAsync carry no country code, so nothing in this class links the
        /// two lists.
        /// </summary>
        public Task<IEnumerable<SalesCountry>> GetSalesCountryAsync()
        {
            var data = new List<SalesCountry>();

            data.Add(new SalesCountry { Code = "ADBI", Name = "Abhu Dhabi" });
            data.Add(new SalesCountry { Code = "AUST", Name = "Australia" });
            data.Add(new SalesCountry { Code = "AUTR", Name = "Austria" });
            data.Add(new SalesCountry { Code = "BELG", Name = "Belgium" });
            data.Add(new SalesCountry { Code = "BRUN", Name = "Brunei" });
            data.Add(new SalesCountry { Code = "CAND", Name = "Canada" });
            data.Add(new SalesCountry { Code = "DEMK", Name = "Denmark" });
            data.Add(new SalesCountry { Code = "DUBA", Name = "Dubai" });
            data.Add(new SalesCountry { Code = "FINL", Name = "Finland" });
            data.Add(new SalesCountry { Code = "FRNE", Name = "France" });
            data.Add(new SalesCountry { Code = "GMNY", Name = "Germany" });
            data.Add(new SalesCountry { Code = "HNKG", Name = "Hongkong" });
            data.Add(new SalesCountry { Code = "INDO", Name = "Indonesia" });
            data.Add(new SalesCountry { Code = "ISRL", Name = "Israel" });
            data.Add(new SalesCountry { Code = "ITLY", Name = "Italy" });
            data.Add(new SalesCountry { Code = "JAPN", Name = "Japan" });
            data.Add(new SalesCountry { Code = "KREA", Name = "Korea" });
            data.Add(new SalesCountry { Code = "KWAT", Name = "Kuwait" });
            // The Name here does not share letters with the Code, so a lookup must go through this
            // table instead of deriving one value from the other.
            data.Add(new SalesCountry { Code = "LACA", Name = "USA" });
            data.Add(new SalesCountry { Code = "LOND", Name = "London" });
            data.Add(new SalesCountry { Code = "MYSA", Name = "Malaysia" });
            data.Add(new SalesCountry { Code = "NLDS", Name = "Netherlands" });
            data.Add(new SalesCountry { Code = "NWAY", Name = "Norway" });
            data.Add(new SalesCountry { Code = "OMAN", Name = "Oman" });
            data.Add(new SalesCountry { Code = "PHIL", Name = "Philippines" });
            data.Add(new SalesCountry { Code = "QTAR", Name = "Qatar" });
            data.Add(new SalesCountry { Code = "RKSA", Name = "Kingdom of Saudi Arabia" });
            data.Add(new SalesCountry { Code = "SING", Name = "Singapore" });
            data.Add(new SalesCountry { Code = "SPAN", Name = "Spain" });
            data.Add(new SalesCountry { Code = "SWED", Name = "Sweden" });
            data.Add(new SalesCountry { Code = "TWAN", Name = "Taiwan" });
            data.Add(new SalesCountry { Code = "UNKD", Name = "United Kingdom" });
            data.Add(new SalesCountry { Code = "VNAM", Name = "Vietnam" });
            // Ordering differs by key: this entry is last by Code ("ZWIT") but sorting by Name
            // puts "Switzerland" before "Taiwan", "United Kingdom", "USA" and "Vietnam", so a UI
            // relying on list order shows code order.
            data.Add(new SalesCountry { Code = "ZWIT", Name = "Switzerland" });

            // Same explicit type argument as for offices, since List<SalesCountry> would otherwise
            // be inferred and fail to convert.
            return Task.FromResult<IEnumerable<SalesCountry>>(data);
        }
    }
}
