/*
 * Static lists of three-letter codes, one list per platform. Each property getter builds a new
 * array on every read, so a caller that changes the returned array never affects later reads. The
 * two lists differ in content and length and are not sorted. Any membership check has to scan the
 * array or copy it into a set.
 */
using System;
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    public static class AdUtils {
        public static String[] AdCountriesAndroid { get => new String[] {"REU", "PLW", "FLK", "VIR", "CPV", "SEN", "GMB", "LAO", "BLZ", "TLS", "AFG", "MNP", "MAC", "PNG", "ERI", "COG", "BHS", "LUX", "MLT", "GHA", "YEM", "BWA", "SOM", "BRN", "TZA", "CYP", "MUS", "SLV", "ZWE", "JAM", "ALB", "MDA", "OMN", "LBN", "NIC", "QAT", "TWN", "JOR", "EST", "HKG", "CRI", "SVN", "TKM", "CUB", "LVA", "MKD", "KGZ", "IRL", "SVK", "VEN", "GEO", "PRY", "IRN", "TUN", "JPN", "BIH", "DZA", "GTM", "KOR", "URY", "CHN", "ARM", "HUN", "DOM", "HRV", "BGR", "PAK", "NGA", "LKA", "VNM", "BEL", "SRB", "SWE", "ITA", "MYS", "FRA", "COL", "ARG", "ESP", "IDN", "TUR", "BRA", "MEX", "PHL", "DNK", "CAN"}; }
        public static String[] AdCountriesiOS { get => new String[] {"EST", "HRV", "LTU", "SVN", "KGZ", "KWT", "NGA", "PAN", "ALB", "ABW", "KHM", "LUX", "MUS", "BOL", "GTM", "HND", "KEN", "MDV", "BGD", "BHS", "DZA", "FRO", "AGO", "JAM", "PRY", "TUN", "TJK", "AND", "CUB", "FJI", "MDA", "MDG", "PYF", "REU", "ZWE", "GHA", "GMB", "GUM", "JEY", "CYM", "LBY", "MTQ", "MLT", "NAM", "NIC", "SEN", "TKM", "ZMB", "BRB", "BFA", "BMU", "BTN", "CMR", "ETH", "GAB", "GRD", "GUF", "GIB", "GRL", "GLP", "GUY", "HTI", "MCO", "MNE", "MRT", "MWI", "MOZ", "SYC", "SDN", "SOM", "SLV", "YEM", "PRK", "VEN", "MKD", "MMR", "MAC", "BRN", "TZA", "AFG", "VIR", "COG", "LAO", "TTO", "SYR", "ATG", "BLM", "CIV", "LCA", "SJM", "TCA", "PSE", "CUW", "ALA", "SXM"}; }
    }
}
