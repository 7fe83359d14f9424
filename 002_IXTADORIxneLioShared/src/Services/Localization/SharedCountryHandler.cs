/*
 * Turns three-letter country codes into country names in the user's current interface language,
 * using an in-memory table that each instance builds when it is created. Every lookup goes through
 * GetCurrentLanguageFallback, which reads the language from the settings service at the time of
 * the call, rewrites "cn" to "en", and uses the result as the key into a country's inner
 * dictionary. The list methods build Country objects from the table. GetCountryName returns an
 * empty string when a lookup fails, and the comma-separated overload reuses it for each piece. A
 * changed language setting takes effect on the next lookup, because nothing about the language is
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    /// <summary>
    /// Implements ICountryHandler from static data alone. The only outside dependency is the
    /// settings service, which supplies the language key. An instance can be used as soon as it is
    /// constructed, with no setup call. The table is rebuilt for each new instance, so holding one
    /// instance avoids repeating that work. The class never adds to or removes from the table after
    /// construction.
    /// </summary>
    public class SharedCountryHandler : ICountryHandler
    {
        /// <summary>
        /// Assigned only in the constructor and read on every language lookup. The constructor does
        /// not check it for null. A null service therefore fails on first use: it throws from the
        /// list methods and yields empty strings from GetCountryName, whose catch absorbs the
        /// failure.
        /// </summary>
        private readonly IUserSettingsService _userSettings;

        /// <summary>
        /// The outer key is the country code, which matches the code used by GetCountryName, so
        /// lookups are case-sensitive and "nor" is not found. Each inner dictionary holds a "code"
        /// entry plus names under the language keys "en", "nb", "de", "es", "fr", "it" and "ru". A
        /// language outside this set has no inner key, so indexing with it throws
        /// KeyNotFoundException. The collection initializer calls Add, so a repeated outer key
        /// would throw ArgumentException when an instance is constructed. A new country needs a
        /// name under each of the language keys listed above, or lookups in the missing language
        /// will throw. The "code" key is itself a valid inner key: a language setting of "code"
        /// would make the methods return codes instead of names.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _resources = new Dictionary<string, Dictionary<string, string>>
            {
                {"ALB", new Dictionary<string, string>
                    {
                        {"code", "ALB"},
                        {"en", "Albania"},
                        {"nb", "Albania"},
                        {"de", "Albanien"},
                        {"es", "Albania"},
                        {"fr", "Albanie"},
                        {"it", "Albania"},
                        {"ru", "Албания"}
                    }
                },
                {"ALG", new Dictionary<string, string>
                    {
                        {"code", "ALG"},
                        {"en", "Algeria"},
                        {"nb", "Algerie"},
                        {"de", "Algerien"},
                        {"es", "Argelia"},
                        {"fr", "Algérie"},
                        {"it", "Algeria"},
                        {"ru", "Алжир"}
                    }
                },
                {"AND", new Dictionary<string, string>
                    {
                        {"code", "AND"},
                        {"en", "Andorra"},
                        {"nb", "Andorra"},
                        {"de", "Andorra"},
                        {"es", "Andorra"},
                        {"fr", "Andorre"},
                        {"it", "Andorra"},
                        {"ru", "Андорра"}
                    }
                },
                {"ANG", new Dictionary<string, string>
                    {
                        {"code", "ANG"},
                        {"en", "Angola"},
                        {"nb", "Angola"},
                        {"de", "Angola"},
                        {"es", "Angola"},
                        {"fr", "Angola"},
                        {"it", "Angola"},
                        {"ru", "Ангола"}
                    }
                },
                {"ANT", new Dictionary<string, string>
                    {
                        {"code", "ANT"},
                        {"en", "Antigua and Barbuda"},
                        {"nb", "Antigua og Barbuda"},
                        {"de", "Antigua und Barbuda"},
                        {"es", "Antigua y Barbuda"},
                        {"fr", "Antigua-et-Barbuda"},
                        {"it", "Antigua e Barbuda"},
                        {"ru", "Антигуа и Барбуда"}
                    }
                },
                {"ARG", new Dictionary<string, string>
                    {
                        {"code", "ARG"},
                        {"en", "Argentina"},
                        {"nb", "Argentina"},
                        {"de", "Argentinien"},
                        {"es", "Argentina"},
                        {"fr", "Argentine"},
                        {"it", "Argentina"},
                        {"ru", "Аргентина"}
                    }
                },
                {"ARM", new Dictionary<string, string>
                    {
                        {"code", "ARM"},
                        {"en", "Armenia"},
                        {"nb", "Armenia"},
                        {"de", "Armenien"},
                        {"es", "Armenia"},
                        {"fr", "Arménie"},
                        {"it", "Armenia"},
                        {"ru", "Армения"}
                    }
                },
                {"AUS", new Dictionary<string, string>
                    {
                        {"code", "AUS"},
                        {"en", "Australia"},
                        {"nb", "Australia"},
                        {"de", "Australien"},
                        {"es", "Australia"},
                        {"fr", "Australie"},
                        {"it", "Australia"},
                        {"ru", "Австралия"}
                    }
                },
                {"AUT", new Dictionary<string, string>
                    {
                        {"code", "AUT"},
                        {"en", "Austria"},
                        {"nb", "Østerrike"},
                        {"de", "Österreich"},
                        {"es", "Austria"},
                        {"fr", "Autriche"},
                        {"it", "Austria"},
                        {"ru", "Австрия"}
                    }
                },
                {"AZE", new Dictionary<string, string>
                    {
                        {"code", "AZE"},
                        {"en", "Azerbaijan"},
                        {"nb", "Aserbajdsjan"},
                        {"de", "Aserbaidschan"},
                        {"es", "Azerbaiyán"},
                        {"fr", "Azerbaïdjan"},
                        {"it", "Azerbaigian"},
                        {"ru", "Азербайджан"}
                    }
                },
                {"BAH", new Dictionary<string, string>
                    {
                        {"code", "BAH"},
                        {"en", "The Bahamas"},
                        {"nb", "Bahamas"},
                        {"de", "Bahamas"},
                        {"es", "Bahamas"},
                        {"fr", "Bahamas"},
                        {"it", "Bahamas"},
                        {"ru", "Багамские Острова"}
                    }
                },
                {"BAN", new Dictionary<string, string>
                    {
                        {"code", "BAN"},
                        {"en", "Bangladesh"},
                        {"nb", "Bangladesh"},
                        {"de", "Bangladesch"},
                        {"es", "Bangladés"},
                        {"fr", "Bangladesh"},
                        {"it", "Bangladesh"},
                        {"ru", "Бангладеш"}
                    }
                },
                {"BAR", new Dictionary<string, string>
                    {
                        {"code", "BAR"},
                        {"en", "Barbados"},
                        {"nb", "Barbados"},
                        {"de", "Barbados"},
                        {"es", "Barbados"},
                        {"fr", "Barbade"},
                        {"it", "Barbados"},
                        {"ru", "Барбадос"}
                    }
                },
                {"BDI", new Dictionary<string, string>
                    {
                        {"code", "BDI"},
                        {"en", "Burundi"},
                        {"nb", "Burundi"},
                        {"de", "Burundi"},
                        {"es", "Burundi"},
                        {"fr", "Burundi"},
                        {"it", "Burundi"},
                        {"ru", "Бурунди"}
                    }
                },
                {"BEL", new Dictionary<string, string>
                    {
                        {"code", "BEL"},
                        {"en", "Belgium"},
                        {"nb", "Belgia"},
                        {"de", "Belgien"},
                        {"es", "Bélgica"},
                        {"fr", "Belgique"},
                        {"it", "Belgio"},
                        {"ru", "Бельгия"}
                    }
                },
                {"BEN", new Dictionary<string, string>
                    {
                        {"code", "BEN"},
                        {"en", "Benin"},
                        {"nb", "Benin"},
                        {"de", "Benin"},
                        {"es", "Benín"},
                        {"fr", "Bénin"},
                        {"it", "Benin"},
                        {"ru", "Бенин"}
                    }
                },
                {"BHU", new Dictionary<string, string>
                    {
                        {"code", "BHU"},
                        {"en", "Bhutan"},
                        {"nb", "Bhutan"},
                        {"de", "Bhutan"},
                        {"es", "Bután"},
                        {"fr", "Bhoutan"},
                        {"it", "Bhutan"},
                        {"ru", "Бутан"}
                    }
                },
                {"BIH", new Dictionary<string, string>
                    {
                        {"code", "BIH"},
                        {"en", "Bosnia and Herzegovina"},
                        {"nb", "Bosnia-Hercegovina"},
                        {"de", "Bosnien und Herzegowina"},
                        {"es", "Bosnia y Herzegovina"},
                        {"fr", "Bosnie-Herzégovine"},
                        {"it", "Bosnia Erzegovina"},
                        {"ru", "Босния и Герцеговина"}
                    }
                },

                {"BIZ", new Dictionary<string, string>
                    {
                        {"code", "BIZ"},
                        {"en", "Belize"},
                        {"nb", "Belize"},
                        {"de", "Belize"},
                        {"es", "Belice"},
                        {"fr", "Belize"},
                        {"it", "Belize"},
                        {"ru", "Белиз"}
                    }
                },

                {"BLR", new Dictionary<string, string>
                    {
                        {"code", "BLR"},
                        {"en", "Belarus"},
                        {"nb", "Hviterussland"},
                        {"de", "Belarus (Weißrussland)"},
                        {"es", "Bielorrusia"},
                        {"fr", "Biélorussie"},
                        {"it", "Bielorussia"},
                        {"ru", "Белоруссия"}
                    }
                },
                {"BOL", new Dictionary<string, string>
                    {
                        {"code", "BOL"},
                        {"en", "Bolivia"},
                        {"nb", "Bolivia"},
                        {"de", "Bolivien"},
                        {"es", "Bolivia"},
                        {"fr", "Bolivie"},
                        {"it", "Bolivia"},
                        {"ru", "Боливия"}
                    }
                },
                {"BOT", new Dictionary<string, string>
                    {
                        {"code", "BOT"},
                        {"en", "Botswana"},
                        {"nb", "Botswana"},
                        {"de", "Botswana"},
                        {"es", "Botsuana"},
                        {"fr", "Botswana"},
                        {"it", "Botswana"},
                        {"ru", "Ботсвана"}
                    }
                },
                {"BRA", new Dictionary<string, string>
                    {
                        {"code", "BRA"},
                        {"en", "Brazil"},
                        {"nb", "Brasil"},
                        {"de", "Brasilien"},
                        {"es", "Brasil"},
                        {"fr", "Brésil"},
                        {"it", "Brasile"},
                        {"ru", "Бразилия"}
                    }
                },
                {"BRN", new Dictionary<string, string>
                    {
                        {"code", "BRN"},
                        {"en", "Bahrain"},
                        {"nb", "Bahrain"},
                        {"de", "Bahrain"},
                        {"es", "Baréin"},
                        {"fr", "Bahreïn"},
                        {"it", "Bahrain"},
                        {"ru", "Бахрейн"}
                    }
                },
                {"BRU", new Dictionary<string, string>
                    {
                        {"code", "BRU"},
                        {"en", "Brunei"},
                        {"nb", "Brunei"},
                        {"de", "Brunei Darussalam"},
                        {"es", "Brunéi"},
                        {"fr", "Brunei"},
                        {"it", "Brunei Darussalam"},
                        {"ru", "Бруней"}
                    }
                },
                {"BUL", new Dictionary<string, string>
                    {
                        {"code", "BUL"},
                        {"en", "Bulgaria"},
                        {"nb", "Bulgaria"},
                        {"de", "Bulgarien"},
                        {"es", "Bulgaria"},
                        {"fr", "Bulgarie"},
                        {"it", "Bulgaria"},
                        {"ru", "Болгария"}
                    }
                },
                {"BUR", new Dictionary<string, string>
                    {
                        {"code", "BUR"},
                        {"en", "Burkina Faso"},
                        {"nb", "Burkina Faso"},
                        {"de", "Burkina Faso"},
                        {"es", "Burkina Faso"},
                        {"fr", "Burkina Faso"},
                        {"it", "Burkina Faso"},
                        {"ru", "Буркина-Фасо"}
                    }
                },
                {"CAF", new Dictionary<string, string>
                    {
                        {"code", "CAF"},
                        {"en", "Central African Republic"},
                        {"nb", "Den sentralafrikanske republikk"},
                        {"de", "Zentralafrikanische Republik"},
                        {"es", "República Centroafricana"},
                        {"fr", "République centrafricaine"},
                        {"it", "Repubblica Centrafricana"},
                        {"ru", "Центральноафриканская Республика"}
                    }
                },
                {"CAM", new Dictionary<string, string>
                    {
                        {"code", "CAM"},
                        {"en", "Cambodia"},
                        {"nb", "Kambodsja"},
                        {"de", "Kambodscha"},
                        {"es", "Camboya"},
                        {"fr", "Cambodge"},
                        {"it", "Cambogia"},
                        {"ru", "Камбоджа"}
                    }
                },
                {"CAN", new Dictionary<string, string>
                    {
                        {"code", "CAN"},
                        {"en", "Canada"},
                        {"nb", "Canada"},
                        {"de", "Kanada"},
                        {"es", "Canadá"},
                        {"fr", "Canada"},
                        {"it", "Canada"},
                        {"ru", "Канада"}
                    }
                },
                {"CGO", new Dictionary<string, string>
                    {
                        {"code", "CGO"},
                        {"en", "Congo, Republic of the"},
                        {"nb", "Republikken Kongo"},
                        {"de", "Republik Kongo"},
                        {"es", "República del Congo"},
                        {"fr", "République du Congo"},
                        {"it", "Congo"},
                        {"ru", "Республика Конго"}
                    }
                },
                {"CHA", new Dictionary<string, string>
                    {
                        {"code", "CHA"},
                        {"en", "Chad"},
                        {"nb", "Tsjad"},
                        {"de", "Tschad"},
                        {"es", "Chad"},
                        {"fr", "Tchad"},
                        {"it", "Ciad"},
                        {"ru", "Чад"}
                    }
                },
                {"CHI", new Dictionary<string, string>
                    {
                        {"code", "CHI"},
                        {"en", "Chile"},
                        {"nb", "Chile"},
                        {"de", "Chile"},
                        {"es", "Chile"},
                        {"fr", "Chili"},
                        {"it", "Cile"},
                        {"ru", "Чили"}
                    }
                },
                {"CHN", new Dictionary<string, string>
                    {
                        {"code", "CHN"},
                        {"en", "China"},
                        {"nb", "Kina"},
                        {"de", "China, Volksrepublik"},
                        {"es", "China"},
                        {"fr", "Chine, République populaire de"},
                        {"it", "Repubblica Popolare Cinese"},
                        {"ru", "Китай"}
                    }
                },
                {"CIV", new Dictionary<string, string>
                    {
                        {"code", "CIV"},
                        {"en", "Cote d'Ivoire"},
                        {"nb", "Elfenbenskysten"},
                        {"de", "Côte d’Ivoire (Elfenbeinküste)"},
                        {"es", "Costa de Marfil"},
                        {"fr", "Côte d'Ivoire"},
                        {"it", "Costa d'Avorio"},
                        {"ru", "Кот-д’Ивуар"}
                    }
                },
                {"CMR", new Dictionary<string, string>
                    {
                        {"code", "CMR"},
                        {"en", "Cameroon"},
                        {"nb", "Kamerun"},
                        {"de", "Kamerun"},
                        {"es", "Camerún"},
                        {"fr", "Cameroun"},
                        {"it", "Camerun"},
                        {"ru", "Камерун"}
                    }
                },
                {"COD", new Dictionary<string, string>
                    {
                        {"code", "COD"},
                        {"en", "Congo, Democratic Republic of the"},
                        {"nb", "Den demokratiske republikken Kongo"},
                        {"de", "Kongo, Demokratische Republik (ehem. Zaire)"},
                        {"es", "República Democrática del Congo"},
                        {"fr", "République démocratique du Congo"},
                        {"it", "Repubblica Democratica del Congo"},
                        {"ru", "Демократическая Республика Конго"}
                    }
                },
                {"COL", new Dictionary<string, string>
                    {
                        {"code", "COL"},
                        {"en", "Colombia"},
                        {"nb", "Colombia"},
                        {"de", "Kolumbien"},
                        {"es", "Colombia"},
                        {"fr", "Colombie"},
                        {"it", "Colombia"},
                        {"ru", "Колумбия"}
                    }
                },
                {"COM", new Dictionary<string, string>
                    {
                        {"code", "COM"},
                        {"en", "Comoros"},
                        {"nb", "Komorene"},
                        {"de", "Komoren"},
                        {"es", "Comoras"},
                        {"fr", "Comores"},
                        {"it", "Comore"},
                        {"ru", "Коморы"}
                    }
                },
                {"CPV", new Dictionary<string, string>
                    {
                        {"code", "CPV"},
                        {"en", "Cape Verde"},
                        {"nb", "Kapp Verde"},
                        {"de", "Kap Verde"},
                        {"es", "Cabo Verde"},
                        {"fr", "Cap-Vert"},
                        {"it", "Capo Verde"},
                        {"ru", "Кабо-Верде"}
                    }
                },
                {"CRC", new Dictionary<string, string>
                    {
                        {"code", "CRC"},
                        {"en", "Costa Rica"},
                        {"nb", "Costa Rica"},
                        {"de", "Costa Rica"},
                        {"es", "Costa Rica"},
                        {"fr", "Costa Rica"},
                        {"it", "Costa Rica"},
                        {"ru", "Коста-Рика"}
                    }
                },
                {"CRO", new Dictionary<string, string>
                    {
                        {"code", "CRO"},
                        {"en", "Croatia"},
                        {"nb", "Kroatia"},
                        {"de", "Kroatien"},
                        {"es", "Croacia"},
                        {"fr", "Croatie"},
                        {"it", "Croazia"},
                        {"ru", "Хорватия"}
                    }
                },
                {"CUB", new Dictionary<string, string>
                    {
                        {"code", "CUB"},
                        {"en", "Cuba"},
                        {"nb", "Cuba"},
                        {"de", "Kuba"},
                        {"es", "Cuba"},
                        {"fr", "Cuba"},
                        {"it", "Cuba"},
                        {"ru", "Куба"}
                    }
                },
                {"CYP", new Dictionary<string, string>
                    {
                        {"code", "CYP"},
                        {"en", "Cyprus"},
                        {"nb", "Kypros"},
                        {"de", "Zypern"},
                        {"es", "Chipre"},
                        {"fr", "Chypre"},
                        {"it", "Cipro"},
                        {"ru", "Кипр"}
                    }
                },
                {"CZE", new Dictionary<string, string>
                    {
                        {"code", "CZE"},
                        {"en", "Czech Republic"},
                        {"nb", "Tsjekkia"},
                        {"de", "Tschechische Republik"},
                        {"es", "República Checa"},
                        {"fr", "République tchèque"},
                        {"it", "Repubblica Ceca"},
                        {"ru", "Чехия"}
                    }
                },
                {"DEN", new Dictionary<string, string>
                    {
                        {"code", "DEN"},
                        {"en", "Denmark"},
                        {"nb", "Danmark"},
                        {"de", "Dänemark"},
                        {"es", "Dinamarca"},
                        {"fr", "Danemark"},
                        {"it", "Danimarca"},
                        {"ru", "Дания"}
                    }
                },
                {"DJI", new Dictionary<string, string>
                    {
                        {"code", "DJI"},
                        {"en", "Djibouti"},
                        {"nb", "Djibouti"},
                        {"de", "Dschibuti"},
                        {"es", "Yibuti"},
                        {"fr", "Djibouti"},
                        {"it", "Gibuti"},
                        {"ru", "Джибути"}
                    }
                },
                {"DMA", new Dictionary<string, string>
                    {
                        {"code", "DMA"},
                        {"en", "Dominica"},
                        {"nb", "Dominica"},
                        {"de", "Dominica"},
                        {"es", "Dominica"},
                        {"fr", "Dominique"},
                        {"it", "Dominica"},
                        {"ru", "Доминика"}
                    }
                },
                {"DOM", new Dictionary<string, string>
                    {
                        {"code", "DOM"},
                        {"en", "Dominican Republic"},
                        {"nb", "Den dominikanske republikk"},
                        {"de", "Dominikanische Republik"},
                        {"es", "República Dominicana"},
                        {"fr", "République dominicaine"},
                        {"it", "Repubblica Dominicana"},
                        {"ru", "Доминиканская Республика"}
                    }
                },
                {"ECU", new Dictionary<string, string>
                    {
                        {"code", "ECU"},
                        {"en", "Ecuador"},
                        {"nb", "Ecuador"},
                        {"de", "Ecuador"},
                        {"es", "Ecuador"},
                        {"fr", "Équateur"},
                        {"it", "Ecuador"},
                        {"ru", "Эквадор"}
                    }
                },
                {"EGY", new Dictionary<string, string>
                    {
                        {"code", "EGY"},
                        {"en", "Egypt"},
                        {"nb", "Egypt"},
                        {"de", "Ägypten"},
                        {"es", "Egipto"},
                        {"fr", "Égypte"},
                        {"it", "Egitto"},
                        {"ru", "Египет"}
                    }
                },
                {"ERI", new Dictionary<string, string>
                    {
                        {"code", "ERI"},
                        {"en", "Eritrea"},
                        {"nb", "Eritrea"},
                        {"de", "Eritrea"},
                        {"es", "Eritrea"},
                        {"fr", "Érythrée"},
                        {"it", "Eritrea"},
                        {"ru", "Эритрея"}
                    }
                },
                {"ESA", new Dictionary<string, string>
                    {
                        {"code", "ESA"},
                        {"en", "El Salvador"},
                        {"nb", "El Salvador"},
                        {"de", "El Salvador"},
                        {"es", "El Salvador"},
                        {"fr", "Salvador"},
                        {"it", "El Salvador"},
                        {"ru", "Сальвадор"}
                    }
                },
                {"ESP", new Dictionary<string, string>
                    {
                        {"code", "ESP"},
                        {"en", "Spain"},
                        {"nb", "Spania"},
                        {"de", "Spanien"},
                        {"es", "España"},
                        {"fr", "Espagne"},
                        {"it", "Spagna"},
                        {"ru", "Испания"}
                    }
                },
                {"EST", new Dictionary<string, string>
                    {
                        {"code", "EST"},
                        {"en", "Estonia"},
                        {"nb", "Estland"},
                        {"de", "Estland"},
                        {"es", "Estonia"},
                        {"fr", "Estonie"},
                        {"it", "Estonia"},
                        {"ru", "Эстония"}
                    }
                },
                {"ETH", new Dictionary<string, string>
                    {
                        {"code", "ETH"},
                        {"en", "Ethiopia"},
                        {"nb", "Etiopia"},
                        {"de", "Äthiopien"},
                        {"es", "Etiopía"},
                        {"fr", "Éthiopie"},
                        {"it", "Etiopia"},
                        {"ru", "Эфиопия"}
                    }
                },
                {"FIJ", new Dictionary<string, string>
                    {
                        {"code", "FIJ"},
                        {"en", "Fiji"},
                        {"nb", "Fiji"},
                        {"de", "Fidschi"},
                        {"es", "Fiyi"},
                        {"fr", "Fidji"},
                        {"it", "Figi"},
                        {"ru", "Фиджи"}
                    }
                },
                {"FIN", new Dictionary<string, string>
                    {
                        {"code", "FIN"},
                        {"en", "Finland"},
                        {"nb", "Finland"},
                        {"de", "Finnland"},
                        {"es", "Finlandia"},
                        {"fr", "Finlande"},
                        {"it", "Finlandia"},
                        {"ru", "Финляндия"}
                    }
                },
                {"FRA", new Dictionary<string, string>
                    {
                        {"code", "FRA"},
                        {"en", "France"},
                        {"nb", "Frankrike"},
                        {"de", "Frankreich"},
                        {"es", "Francia"},
                        {"fr", "France"},
                        {"it", "Francia"},
                        {"ru", "Франция"}
                    }
                },
                {"FSM", new Dictionary<string, string>
                    {
                        {"code", "FSM"},
                        {"en", "Micronesia, Federated States of"},
                        {"nb", "Mikronesiaføderasjonen"},
                        {"de", "Mikronesien"},
                        {"es", "Micronesia"},
                        {"fr", "Micronésie"},
                        {"it", "Stati Federati di Micronesia"},
                        {"ru", "Федеративные Штаты Микронезии"}
                    }
                },

                {"GAB", new Dictionary<string, string>
                    {
                        {"code", "GAB"},
                        {"en", "Gabon"},
                        {"nb", "Gabon"},
                        {"de", "Gabun"},
                        {"es", "Gabón"},
                        {"fr", "Gabon"},
                        {"it", "Gabon"},
                        {"ru", "Габон"}
                    }
                },
                {"GAM", new Dictionary<string, string>
                    {
                        {"code", "GAM"},
                        {"en", "The Gambia"},
                        {"nb", "Gambia"},
                        {"de", "Gambia"},
                        {"es", "Gambia"},
                        {"fr", "Gambie"},
                        {"it", "Gambia"},
                        {"ru", "Гамбия"}
                    }
                },
                {"GBR", new Dictionary<string, string>
                    {
                        {"code", "GBR"},
                        {"en", "United Kingdom"},
                        {"nb", "Storbritannia"},
                        {"de", "Vereinigtes Königreich Großbritannien und Nordirland"},
                        {"es", "Reino Unido"},
                        {"fr", "Grande-Bretagne (Royaume-Uni)"},
                        {"it", "Gran Bretagna e Irlanda del Nord"},
                        {"ru", "Великобритания"}
                    }
                },

                {"GBS", new Dictionary<string, string>
                     {
                        {"code", "GBS"},
                        {"en", "Guinea-Bissau"},
                        {"nb", "Guinea-Bissau"},
                        {"de", "Guinea-Bissau"},
                        {"es", "Guinea-Bisáu"},
                        {"fr", "Guinée-Bissau"},
                        {"it", "Guinea-Bissau"},
                        {"ru", "Гвинея-Бисау"}
                    }
                },
                {"GEO", new Dictionary<string, string>
                    {
                        {"code", "GEO"},
                        {"en", "Georgia"},
                        {"nb", "Georgia"},
                        {"de", "Georgien"},
                        {"es", "Georgia"},
                        {"fr", "Géorgie"},
                        {"it", "Georgia"},
                        {"ru", "Грузия"}
                    }
                },
                {"GEQ", new Dictionary<string, string>
                    {
                        {"code", "GEQ"},
                        {"en", "Equatorial Guinea"},
                        {"nb", "Ekvatorial-Guinea"},
                        {"de", "Äquatorialguinea"},
                        {"es", "Guinea Ecuatorial"},
                        {"fr", "Guinée équatoriale"},
                        {"it", "Guinea Equatoriale"},
                        {"ru", "Экваториальная Гвинея"}
                    }
                },
                {"GER", new Dictionary<string, string>
                    {
                        {"code", "GER"},
                        {"en", "Germany"},
                        {"nb", "Tyskland"},
                        {"de", "Deutschland"},
                        {"es", "Alemania"},
                        {"fr", "Allemagne"},
                        {"it", "Germania"},
                        {"ru", "Германия"}
                    }
                },
                {"GHA", new Dictionary<string, string>
                    {
                        {"code", "GHA"},
                        {"en", "Ghana"},
                        {"nb", "Ghana"},
                        {"de", "Ghana"},
                        {"es", "Ghana"},
                        {"fr", "Ghana"},
                        {"it", "Ghana"},
                        {"ru", "Гана"}
                    }
                },
                {"GRE", new Dictionary<string, string>
                    {
                        {"code", "GRE"},
                        {"en", "Greece"},
                        {"nb", "Hellas"},
                        {"de", "Griechenland"},
                        {"es", "Grecia"},
                        {"fr", "Grèce"},
                        {"it", "Grecia"},
                        {"ru", "Греция"}
                    }
                },
                {"GRN", new Dictionary<string, string>
                    {
                        {"code", "GRN"},
                        {"en", "Grenada"},
                        {"nb", "Grenada"},
                        {"de", "Grenada"},
                        {"es", "Granada"},
                        {"fr", "Grenade"},
                        {"it", "Grenada"},
                        {"ru", "Гренада"}
                    }
                },
                {"GUA", new Dictionary<string, string>
                    {
                        {"code", "GUA"},
                        {"en", "Guatemala"},
                        {"nb", "Guatemala"},
                        {"de", "Guatemala"},
                        {"es", "Guatemala"},
                        {"fr", "Guatemala"},
                        {"it", "Guatemala"},
                        {"ru", "Гватемала"}
                    }
                },
                {"GUI", new Dictionary<string, string>
                    {
                        {"code", "GUI"},
                        {"en", "Guinea"},
                        {"nb", "Guinea"},
                        {"de", "Guinea"},
                        {"es", "Guinea"},
                        {"fr", "Guinée"},
                        {"it", "Guinea"},
                        {"ru", "Гвинея"}
                    }
                },
                {"GUY", new Dictionary<string, string>
                    {
                        {"code", "GUY"},
                        {"en", "Guyana"},
                        {"nb", "Guyana"},
                        {"de", "Guyana"},
                        {"es", "Guyana"},
                        {"fr", "Guyana"},
                        {"it", "Guyana"},
                        {"ru", "Гайана"}
                    }
                },
                {"HAI", new Dictionary<string, string>
                    {
                        {"code", "HAI"},
                        {"en", "Haiti"},
                        {"nb", "Haiti"},
                        {"de", "Haiti"},
                        {"es", "Haití"},
                        {"fr", "Haïti"},
                        {"it", "Haiti"},
                        {"ru", "Гаити"}
                    }
                },
                {"HON", new Dictionary<string, string>
                    {
                        {"code", "HON"},
                        {"en", "Honduras"},
                        {"nb", "Honduras"},
                        {"de", "Honduras"},
                        {"es", "Honduras"},
                        {"fr", "Honduras"},
                        {"it", "Honduras"},
                        {"ru", "Гондурас"}
                    }
                },
                {"HUN", new Dictionary<string, string>
                    {
                        {"code", "HUN"},
                        {"en", "Hungary"},
                        {"nb", "Ungarn"},
                        {"de", "Ungarn"},
                        {"es", "Hungría"},
                        {"fr", "Hongrie"},
                        {"it", "Ungheria"},
                        {"ru", "Венгрия"}
                    }
                },
                {"INA", new Dictionary<string, string>
                    {
                        {"code", "INA"},
                        {"en", "Indonesia"},
                        {"nb", "Indonesia"},
                        {"de", "Indonesien"},
                        {"es", "Indonesia"},
                        {"fr", "Indonésie"},
                        {"it", "Indonesia"},
                        {"ru", "Индонезия"}
                    }
                },
                {"IND", new Dictionary<string, string>
                    {
                        {"code", "IND"},
                        {"en", "India"},
                        {"nb", "India"},
                        {"de", "Indien"},
                        {"es", "India"},
                        {"fr", "Inde"},
                        {"it", "India"},
                        {"ru", "Индия"}
                    }
                },
                {"IRI", new Dictionary<string, string>
                    {
                        {"code", "IRI"},
                        {"en", "Iran"},
                        {"nb", "Iran"},
                        {"de", "Iran, Islamische Republik"},
                        {"es", "Irán"},
                        {"fr", "Iran"},
                        {"it", "Iran"},
                        {"ru", "Иран"}
                    }
                },
                {"IRL", new Dictionary<string, string>
                    {
                        {"code", "IRL"},
                        {"en", "Ireland"},
                        {"nb", "Irland"},
                        {"de", "Irland"},
                        {"es", "Irlanda"},
                        {"fr", "Irlande"},
                        {"it", "Irlanda"},
                        {"ru", "Ирландия"}
                    }
                },
                {"IRQ", new Dictionary<string, string>
                    {
                        {"code", "IRQ"},
                        {"en", "Iraq"},
                        {"nb", "Irak"},
                        {"de", "Irak"},
                        {"es", "Irak"},
                        {"fr", "Irak"},
                        {"it", "Iraq"},
                        {"ru", "Ирак"}
                    }
                },
                {"ISL", new Dictionary<string, string>
                    {
                        {"code", "ISL"},
                        {"en", "Iceland"},
                        {"nb", "Island"},
                        {"de", "Island"},
                        {"es", "Islandia"},
                        {"fr", "Islande"},
                        {"it", "Islanda"},
                        {"ru", "Исландия"}
                    }
                },
                {"ISR", new Dictionary<string, string>
                    {
                        {"code", "ISR"},
                        {"en", "Israel"},
                        {"nb", "Israel"},
                        {"de", "Israel"},
                        {"es", "Israel"},
                        {"fr", "Israël"},
                        {"it", "Israele"},
                        {"ru", "Израиль"}
                    }
                },
                {"ITA", new Dictionary<string, string>
                    {
                        {"code", "ITA"},
                        {"en", "Italy"},
                        {"nb", "Italia"},
                        {"de", "Italien"},
                        {"es", "Italia"},
                        {"fr", "Italie"},
                        {"it", "Italia"},
                        {"ru", "Италия"}
                    }
                },
                {"JAM", new Dictionary<string, string>
                    {
                        {"code", "JAM"},
                        {"en", "Jamaica"},
                        {"nb", "Jamaica"},
                        {"de", "Jamaika"},
                        {"es", "Jamaica"},
                        {"fr", "Jamaïque"},
                        {"it", "Giamaica"},
                        {"ru", "Ямайка"}
                    }
                },
                {"JOR", new Dictionary<string, string>
                    {
                        {"code", "JOR"},
                        {"en", "Jordan"},
                        {"nb", "Jordan"},
                        {"de", "Jordanien"},
                        {"es", "Jordania"},
                        {"fr", "Jordanie"},
                        {"it", "Giordania"},
                        {"ru", "Иордания"}
                    }
                },
                {"JPN", new Dictionary<string, string>
                    {
                        {"code", "JPN"},
                        {"en", "Japan"},
                        {"nb", "Japan"},
                        {"de", "Japan"},
                        {"es", "Japón"},
                        {"fr", "Japon"},
                        {"it", "Giappone"},
                        {"ru", "Япония"}
                    }
                },
                {"KAZ", new Dictionary<string, string>
                    {
                        {"code", "KAZ"},
                        {"en", "Kazakhstan"},
                        {"nb", "Kasakhstan"},
                        {"de", "Kasachstan"},
                        {"es", "Kazajistán"},
                        {"fr", "Kazakhstan"},
                        {"it", "Kazakistan"},
                        {"ru", "Казахстан"}
                    }
                },
                {"KEN", new Dictionary<string, string>
                    {
                        {"code", "KEN"},
                        {"en", "Kenya"},
                        {"nb", "Kenya"},
                        {"de", "Kenia"},
                        {"es", "Kenia"},
                        {"fr", "Kenya"},
                        {"it", "Kenia"},
                        {"ru", "Кения"}
                    }
                },

                {"KGZ", new Dictionary<string, string>
                    {
                        {"code", "KGZ"},
                        {"en", "Kyrgyzstan"},
                        {"nb", "Kirgisistan"},
                        {"de", "Kirgisistan"},
                        {"es", "Kirguistán"},
                        {"fr", "Kirghizistan"},
                        {"it", "Kirghizistan"},
                        {"ru", "Киргизия"}
                    }
                },
                {"KOR", new Dictionary<string, string>
                    {
                        {"code", "KOR"},
                        {"en", "Korea, South"},
                        {"nb", "Sør-Korea"},
                        {"de", "Korea, Republik (Südkorea)"},
                        {"es", "Corea del Sur"},
                        {"fr", "Corée du Sud (République de Corée)"},
                        {"it", "Corea"},
                        {"ru", "Южная Корея"}
                    }
                },
                {"KSA", new Dictionary<string, string>
                    {
                        {"code", "KSA"},
                        {"en", "Saudi Arabia"},
                        {"nb", "Saudi-Arabia"},
                        {"de", "Saudi-Arabien"},
                        {"es", "Arabia Saudita"},
                        {"fr", "Arabie saoudite"},
                        {"it", "Arabia Saudita"},
                        {"ru", "Саудовская Аравия"}
                    }
                },
                {"KUW", new Dictionary<string, string>
                    {
                        {"code", "KUW"},
                        {"en", "Kuwait"},
                        {"nb", "Kuwait"},
                        {"de", "Kuwait"},
                        {"es", "Kuwait"},
                        {"fr", "Koweït"},
                        {"it", "Kuwait"},
                        {"ru", "Кувейт"}
                    }
                },
                {"LAO", new Dictionary<string, string>
                    {
                        {"code", "LAO"},
                        {"en", "Laos"},
                        {"nb", "Laos"},
                        {"de", "Laos, Demokratische Volksrepublik"},
                        {"es", "Laos"},
                        {"fr", "Laos (République démocratique populaire lao)"},
                        {"it", "Repubblica Democratica Popolare del Laos"},
                        {"ru", "Лаос"}
                    }
                },
                {"LAT", new Dictionary<string, string>
                    {
                        {"code", "LAT"},
                        {"en", "Latvia"},
                        {"nb", "Latvia"},
                        {"de", "Lettland"},
                        {"es", "Letonia"},
                        {"fr", "Lettonie"},
                        {"it", "Lettonia"},
                        {"ru", "Латвия"}
                    }
                },
                {"LBA", new Dictionary<string, string>
                    {
                        {"code", "LBA"},
                        {"en", "Libya"},
                        {"nb", "Libya"},
                        {"de", "Libyen"},
                        {"es", "Libia"},
                        {"fr", "Libye"},
                        {"it", "Libia"},
                        {"ru", "Ливия"}
                    }
                },
                {"LBR", new Dictionary<string, string>
                    {
                        {"code", "LBR"},
                        {"en", "Liberia"},
                        {"nb", "Liberia"},
                        {"de", "Liberia"},
                        {"es", "Liberia"},
                        {"fr", "Liberia"},
                        {"it", "Liberia"},
                        {"ru", "Либерия"}
                    }
                },
                {"LCA", new Dictionary<string, string>
                    {
                        {"code", "LCA"},
                        {"en", "Saint Lucia"},
                        {"nb", "Saint Lucia"},
                        {"de", "St. Lucia"},
                        {"es", "Santa Lucía"},
                        {"fr", "Sainte-Lucie"},
                        {"it", "Santa Lucia"},
                        {"ru", "Сент-Люсия"}
                    }
                },
                {"LES", new Dictionary<string, string>
                    {
                        {"code", "LES"},
                        {"en", "Lesotho"},
                        {"nb", "Lesotho"},
                        {"de", "Lesotho"},
                        {"es", "Lesoto"},
                        {"fr", "Lesotho"},
                        {"it", "Lesotho"},
                        {"ru", "Лесото"}
                    }
                },
                {"LIB", new Dictionary<string, string>
                    {
                        {"code", "LIB"},
                        {"en", "Lebanon"},
                        {"nb", "Libanon"},
                        {"de", "Libanon"},
                        {"es", "Líbano"},
                        {"fr", "Liban"},
                        {"it", "Libano"},
                        {"ru", "Ливан"}
                    }
                },
                {"LIE", new Dictionary<string, string>
                    {
                        {"code", "LIE"},
                        {"en", "Liechtenstein"},
                        {"nb", "Liechtenstein"},
                        {"de", "Liechtenstein"},
                        {"es", "Liechtenstein"},
                        {"fr", "Liechtenstein"},
                        {"it", "Liechtenstein"},
                        {"ru", "Лихтенштейн"}
                    }
                },
                {"LTU", new Dictionary<string, string>
                    {
                        {"code", "LTU"},
                        {"en", "Lithuania"},
                        {"nb", "Litauen"},
                        {"de", "Litauen"},
                        {"es", "Lituania"},
                        {"fr", "Lituanie"},
                        {"it", "Lituania"},
                        {"ru", "Литва"}
                    }
                },
                {"LUX", new Dictionary<string, string>
                    {
                        {"code", "LUX"},
                        {"en", "Luxembourg"},
                        {"nb", "Luxembourg"},
                        {"de", "Luxemburg"},
                        {"es", "Luxemburgo"},
                        {"fr", "Luxembourg"},
                        {"it", "Lussemburgo"},
                        {"ru", "Люксембург"}
                    }
                },
                {"MAD", new Dictionary<string, string>
                    {
                        {"code", "MAD"},
                        {"en", "Madagascar"},
                        {"nb", "Madagaskar"},
                        {"de", "Madagaskar"},
                        {"es", "Madagascar"},
                        {"fr", "Madagascar"},
                        {"it", "Madagascar"},
                        {"ru", "Мадагаскар"}
                    }
                },
                {"MAR", new Dictionary<string, string>
                    {
                        {"code", "MAR"},
                        {"en", "Morocco"},
                        {"nb", "Marokko"},
                        {"de", "Marokko"},
                        {"es", "Marruecos"},
                        {"fr", "Maroc"},
                        {"it", "Marocco"},
                        {"ru", "Марокко"}
                    }
                },
                {"MAS", new Dictionary<string, string>
                    {
                        {"code", "MAS"},
                        {"en", "Malaysia"},
                        {"nb", "Malaysia"},
                        {"de", "Malaysia"},
                        {"es", "Malasia"},
                        {"fr", "Malaisie"},
                        {"it", "Malesia"},
                        {"ru", "Малайзия"}
                    }
                },
                {"MAW", new Dictionary<string, string>
                    {
                        {"code", "MAW"},
                        {"en", "Malawi"},
                        {"nb", "Malawi"},
                        {"de", "Malawi"},
                        {"es", "Malaui"},
                        {"fr", "Malawi"},
                        {"it", "Malawi"},
                        {"ru", "Малави"}
                    }
                },

                {"MDA", new Dictionary<string, string>
                    {
                        {"code", "MDA"},
                        {"en", "Moldova"},
                        {"nb", "Moldova"},
                        {"de", "Moldawien (Republik Moldau)"},
                        {"es", "Moldavia"},
                        {"fr", "Moldavie (République de Moldova)"},
                        {"it", "Moldavia"},
                        {"ru", "Молдавия"}
                    }
                },
                {"MDV", new Dictionary<string, string>
                    {
                        {"code", "MDV"},
                        {"en", "Maldives"},
                        {"nb", "Maldivene"},
                        {"de", "Malediven"},
                        {"es", "Maldivas"},
                        {"fr", "Maldives"},
                        {"it", "Maldive"},
                        {"ru", "Мальдивы"}
                    }
                },
                {"MEX", new Dictionary<string, string>
                    {
                        {"code", "MEX"},
                        {"en", "Mexico"},
                        {"nb", "Mexico"},
                        {"de", "Mexiko"},
                        {"es", "México"},
                        {"fr", "Mexique"},
                        {"it", "Messico"},
                        {"ru", "Мексика"}
                    }
                },
                {"MGL", new Dictionary<string, string>
                    {
                        {"code", "MGL"},
                        {"en", "Mongolia"},
                        {"nb", "Mongolia"},
                        {"de", "Mongolei"},
                        {"es", "Mongolia"},
                        {"fr", "Mongolie"},
                        {"it", "Mongolia"},
                        {"ru", "Монголия"}
                    }
                },
                {"MKD", new Dictionary<string, string>
                {
                        {"code", "MKD"},
                        {"en", "Macedonia, Former Yugoslav Republic of"},
                        {"nb", "Republikken Makedonia"},
                        {"de", "Mazedonien"},
                        {"es", "Macedonia"},
                        {"fr", "Macédoine, Ex-république yougoslave de"},
                        {"it", "Macedonia"},
                        {"ru", "Македония"}
                    }
                },
                {"MLI", new Dictionary<string, string>
                    {
                        {"code", "MLI"},
                        {"en", "Mali"},
                        {"nb", "Mali"},
                        {"de", "Mali"},
                        {"es", "Malí"},
                        {"fr", "Mali"},
                        {"it", "Mali"},
                        {"ru", "Мали"}
                    }
                },
                {"MLT", new Dictionary<string, string>
                    {
                        {"code", "MLT"},
                        {"en", "Malta"},
                        {"nb", "Malta"},
                        {"de", "Malta"},
                        {"es", "Malta"},
                        {"fr", "Malte"},
                        {"it", "Malta"},
                        {"ru", "Мальта"}
                    }
                },
                {"MON", new Dictionary<string, string>
                    {
                        {"code", "MON"},
                        {"en", "Monaco"},
                        {"nb", "Monaco"},
                        {"de", "Monaco"},
                        {"es", "Mónaco"},
                        {"fr", "Monaco"},
                        {"it", "Monaco"},
                        {"ru", "Монако"}
                    }
                },
                {"MOZ", new Dictionary<string, string>
                    {
                        {"code", "MOZ"},
                        {"en", "Mozambique"},
                        {"nb", "Mosambik"},
                        {"de", "Mosambik"},
                        {"es", "Mozambique"},
                        {"fr", "Mozambique"},
                        {"it", "Mozambico"},
                        {"ru", "Мозамбик"}
                    }
                },
                {"MRI", new Dictionary<string, string>
                    {
                        {"code", "MRI"},
                        {"en", "Mauritius"},
                        {"nb", "Mauritius"},
                        {"de", "Mauritius"},
                        {"es", "Mauricio"},
                        {"fr", "Maurice"},
                        {"it", "Mauritius"},
                        {"ru", "Маврикий"}
                    }
                },
                {"MTN", new Dictionary<string, string>
                    {
                        {"code", "MTN"},
                        {"en", "Mauritania"},
                        {"nb", "Mauritania"},
                        {"de", "Mauretanien"},
                        {"es", "Mauritania"},
                        {"fr", "Mauritanie"},
                        {"it", "Mauritania"},
                        {"ru", "Мавритания"}
                    }
                },
                {"MYA", new Dictionary<string, string>
                    {
                        {"code", "MYA"},
                        {"en", "Myanmar"},
                        {"nb", "Myanmar"},
                        {"de", "Myanmar (Burma)"},
                        {"es", "Birmania"},
                        {"fr", "Birmanie (Myanmar)"},
                        {"it", "Myanmar"},
                        {"ru", "Мьянма"}
                    }
                },
                {"NAM", new Dictionary<string, string>
                    {
                        {"code", "NAM"},
                        {"en", "Namibia"},
                        {"nb", "Namibia"},
                        {"de", "Namibia"},
                        {"es", "Namibia"},
                        {"fr", "Namibie"},
                        {"it", "Namibia"},
                        {"ru", "Намибия"}
                    }
                },
                {"NCA", new Dictionary<string, string>
                    {
                        {"code", "NCA"},
                        {"en", "Nicaragua"},
                        {"nb", "Nicaragua"},
                        {"de", "Nicaragua"},
                        {"es", "Nicaragua"},
                        {"fr", "Nicaragua"},
                        {"it", "Nicaragua"},
                        {"ru", "Никарагуа"}
                    }
                },
                {"NED", new Dictionary<string, string>
                    {
                        {"code", "NED"},
                        {"en", "Netherlands"},
                        {"nb", "Nederland"},
                        {"de", "Niederlande"},
                        {"es", "Países Bajos"},
                        {"fr", "Pays-Bas (Nederland)"},
                        {"it", "Paesi Bassi"},
                        {"ru", "Нидерланды"}
                    }
                },
                {"NEP", new Dictionary<string, string>
                    {
                        {"code", "NEP"},
                        {"en", "Nepal"},
                        {"nb", "Nepal"},
                        {"de", "Nepal"},
                        {"es", "Nepal"},
                        {"fr", "Népal"},
                        {"it", "Nepal"},
                        {"ru", "Непал"}
                    }
                },
                {"NGR", new Dictionary<string, string>
                    {
                        {"code", "NGR"},
                        {"en", "Nigeria"},
                        {"nb", "Nigeria"},
                        {"de", "Nigeria"},
                        {"es", "Nigeria"},
                        {"fr", "Nigeria"},
                        {"it", "Nigeria"},
                        {"ru", "Нигерия"}
                    }
                },
                {"NIG", new Dictionary<string, string>
                    {
                        {"code", "NIG"},
                        {"en", "Niger"},
                        {"nb", "Niger"},
                        {"de", "Niger"},
                        {"es", "Níger"},
                        {"fr", "Niger"},
                        {"it", "Niger"},
                        {"ru", "Нигер"}
                    }
                },
                {"NOR", new Dictionary<string, string>
                    {
                        {"code", "NOR"},
                        {"en", "Norway"},
                        {"nb", "Norge"},
                        {"de", "Norwegen"},
                        {"es", "Noruega"},
                        {"fr", "Norvège"},
                        {"it", "Norvegia"},
                        {"ru", "Норвегия"}
                    }
                },
                {"NRU", new Dictionary<string, string>
                    {
                        {"code", "NRU"},
                        {"en", "Nauru"},
                        {"nb", "Nauru"},
                        {"de", "Nauru"},
                        {"es", "Nauru"},
                        {"fr", "Nauru"},
                        {"it", "Nauru"},
                        {"ru", "Науру"}
                    }
                },
                {"NZL", new Dictionary<string, string>
                    {
                        {"code", "NZL"},
                        {"en", "New Zealand"},
                        {"nb", "New Zealand"},
                        {"de", "Neuseeland"},
                        {"es", "Nueva Zelanda"},
                        {"fr", "Nouvelle-Zélande"},
                        {"it", "Nuova Zelanda"},
                        {"ru", "Новая Зеландия"}
                    }
                },
                {"OMA", new Dictionary<string, string>
                    {
                        {"code", "OMA"},
                        {"en", "Oman"},
                        {"nb", "Oman"},
                        {"de", "Oman"},
                        {"es", "Omán"},
                        {"fr", "Oman"},
                        {"it", "Oman"},
                        {"ru", "Оман"}
                    }
                },
                {"PAK", new Dictionary<string, string>
                    {
                        {"code", "PAK"},
                        {"en", "Pakistan"},
                        {"nb", "Pakistan"},
                        {"de", "Pakistan"},
                        {"es", "Pakistán"},
                        {"fr", "Pakistan"},
                        {"it", "Pakistan"},
                        {"ru", "Пакистан"}
                    }
                },
                {"PAN", new Dictionary<string, string>
                    {
                        {"code", "PAN"},
                        {"en", "Panama"},
                        {"nb", "Panama"},
                        {"de", "Panama"},
                        {"es", "Panamá"},
                        {"fr", "Panama"},
                        {"it", "Panamá"},
                        {"ru", "Панама"}
                    }
                },
                {"PAR", new Dictionary<string, string>
                    {
                        {"code", "PAR"},
                        {"en", "Paraguay"},
                        {"nb", "Paraguay"},
                        {"de", "Paraguay"},
                        {"es", "Paraguay"},
                        {"fr", "Paraguay"},
                        {"it", "Paraguay"},
                        {"ru", "Парагвай"}
                    }
                },
                {"PER", new Dictionary<string, string>
                    {
                        {"code", "PER"},
                        {"en", "Peru"},
                        {"nb", "Peru"},
                        {"de", "Peru"},
                        {"es", "Perú"},
                        {"fr", "Pérou"},
                        {"it", "Perù"},
                        {"ru", "Перу"}
                    }
                },
                {"PHI", new Dictionary<string, string>
                    {
                        {"code", "PHI"},
                        {"en", "Philippines"},
                        {"nb", "Filippinene"},
                        {"de", "Philippinen"},
                        {"es", "Filipinas"},
                        {"fr", "Philippines"},
                        {"it", "Filippine"},
                        {"ru", "Филиппины"}
                    }
                },
                 {"PLW", new Dictionary<string, string>
                    {
                        {"code", "PLW"},
                        {"en", "Palau"},
                        {"nb", "Palau"},
                        {"de", "Palau"},
                        {"es", "Palaos"},
                        {"fr", "Palaos"},
                        {"it", "Palau"},
                        {"ru", "Палау"}
                    }
                },
                {"PNG", new Dictionary<string, string>
                    {
                        {"code", "PNG"},
                        {"en", "Papua New Guinea"},
                        {"nb", "Papua Ny-Guinea"},
                        {"de", "Papua-Neuguinea"},
                        {"es", "Papúa Nueva Guinea"},
                        {"fr", "Papouasie-Nouvelle-Guinée"},
                        {"it", "Papua New Guinea"},
                        {"ru", "Папуа — Новая Гвинея"}
                    }
                },

                {"POL", new Dictionary<string, string>
                    {
                        {"code", "POL"},
                        {"en", "Poland"},
                        {"nb", "Polen"},
                        {"de", "Polen"},
                        {"es", "Polonia"},
                        {"fr", "Pologne"},
                        {"it", "Polonia"},
                        {"ru", "Польша"}
                    }
                },
                {"POR", new Dictionary<string, string>
                    {
                        {"code", "POR"},
                        {"en", "Portugal"},
                        {"nb", "Portugal"},
                        {"de", "Portugal"},
                        {"es", "Portugal"},
                        {"fr", "Portugal"},
                        {"it", "Portogallo"},
                        {"ru", "Португалия"}
                    }
                },
                {"PRK", new Dictionary<string, string>
                    {
                        {"code", "PRK"},
                        {"en", "Korea, North (DPR of Korea)"},
                        {"nb", "Nord-Korea"},
                        {"de", "Korea, Demokratische Volksrepublik (Nordkorea)"},
                        {"es", "Corea del Norte"},
                        {"fr", "Corée du Nord (République populaire démocratique de Corée)"},
                        {"it", "Repubblica Democratica Popolare di Corea"},
                        {"ru", "КНДР"}
                    }
                },
                {"QAT", new Dictionary<string, string>
                    {
                        {"code", "QAT"},
                        {"en", "Qatar"},
                        {"nb", "Qatar"},
                        {"de", "Katar"},
                        {"es", "Catar"},
                        {"fr", "Qatar"},
                        {"it", "Qatar"},
                        {"ru", "Катар"}
                    }
                },
                {"ROM", new Dictionary<string, string>
                    {
                        {"code", "ROM"},
                        {"en", "Romania"},
                        {"nb", "Romania"},
                        {"de", "Rumänien"},
                        {"es", "Rumanía"},
                        {"fr", "Roumanie"},
                        {"it", "Romania"},
                        {"ru", "Румыния"}
                    }
                },
                {"RSA", new Dictionary<string, string>
                    {
                        {"code", "RSA"},
                        {"en", "South Africa"},
                        {"nb", "Sør-Afrika"},
                        {"de", "Südafrika"},
                        {"es", "Sudáfrica"},
                        {"fr", "Afrique du Sud"},
                        {"it", "Sudafrica"},
                        {"ru", "ЮАР"}
                    }
                },
                {"RUS", new Dictionary<string, string>
                    {
                        {"code", "RUS"},
                        {"en", "Russia"},
                        {"nb", "Russland"},
                        {"de", "Russische Föderation"},
                        {"es", "Rusia"},
                        {"fr", "Russie, Fédération de"},
                        {"it", "Russia"},
                        {"ru", "Россия"}
                    }
                },
                {"RWA", new Dictionary<string, string>
                    {
                        {"code", "RWA"},
                        {"en", "Rwanda"},
                        {"nb", "Rwanda"},
                        {"de", "Ruanda"},
                        {"es", "Ruanda"},
                        {"fr", "Rwanda"},
                        {"it", "Ruanda"},
                        {"ru", "Руанда"}
                    }
                },
                {"SAM", new Dictionary<string, string>
                    {
                        {"code", "SAM"},
                        {"en", "Samoa"},
                        {"nb", "Samoa"},
                        {"de", "Samoa"},
                        {"es", "Samoa"},
                        {"fr", "Samoa"},
                        {"it", "Samoa"},
                        {"ru", "Самоа"}
                    }
                },

                {"SCG", new Dictionary<string, string>
                     {
                        {"code", "SCG"},
                        {"en", "Serbia and Montenegro"},
                        {"nb", "Serbia og Montenegro"},
                        {"de", "Serbien und Montenegro(ehemalig)"},
                        {"es", "Serbia y Montenegro"},
                        {"fr", "Serbie-et-Monténégro"},
                        {"it", "Serbia"},
                        {"ru", "Сербия и Черногория"}
                    }
                },
                {"SEN", new Dictionary<string, string>
                    {
                        {"code", "SEN"},
                        {"en", "Senegal"},
                        {"nb", "Senegal"},
                        {"de", "Senegal"},
                        {"es", "Senegal"},
                        {"fr", "Sénégal"},
                        {"it", "Senegal"},
                        {"ru", "Сенегал"}
                    }
                },
                {"SEY", new Dictionary<string, string>
                    {
                        {"code", "SEY"},
                        {"en", "Seychelles"},
                        {"nb", "Seychellene"},
                        {"de", "Seychellen"},
                        {"es", "Seychelles"},
                        {"fr", "Seychelles"},
                        {"it", "Seychelles"},
                        {"ru", "Сейшелы"}
                    }
                },
                {"SIN", new Dictionary<string, string>
                    {
                        {"code", "SIN"},
                        {"en", "Singapore"},
                        {"nb", "Singapore"},
                        {"de", "Singapur"},
                        {"es", "Singapur"},
                        {"fr", "Singapour"},
                        {"it", "Singapore"},
                        {"ru", "Сингапур"}
                    }
                },
                {"SKN", new Dictionary<string, string>
                    {
                        {"code", "SKN"},
                        {"en", "Saint Kitts and Nevis"},
                        {"nb", "Saint Kitts og Nevis"},
                        {"de", "St. Kitts und Nevis"},
                        {"es", "San Cristóbal y Nieves"},
                        {"fr", "Saint-Christophe-et-Niévès (Saint-Kitts-et-Nevis)"},
                        {"it", "Saint Kitts e Nevis"},
                        {"ru", "Сент-Китс и Невис"}
                    }
                },
                {"SLE", new Dictionary<string, string>
                    {
                        {"code", "SLE"},
                        {"en", "Sierra Leone"},
                        {"nb", "Sierra Leone"},
                        {"de", "Sierra Leone"},
                        {"es", "Sierra Leona"},
                        {"fr", "Sierra Leone"},
                        {"it", "Sierra Leone"},
                        {"ru", "Сьерра-Леоне"}
                    }
                },
                {"SLO", new Dictionary<string, string>
                    {
                        {"code", "SLO"},
                        {"en", "Slovenia"},
                        {"nb", "Slovenia"},
                        {"de", "Slowenien"},
                        {"es", "Eslovenia"},
                        {"fr", "Slovénie"},
                        {"it", "Slovenia"},
                        {"ru", "Словения"}
                    }
                },
                {"SMR", new Dictionary<string, string>
                    {
                        {"code", "SMR"},
                        {"en", "San Marino"},
                        {"nb", "San Marino"},
                        {"de", "San Marino"},
                        {"es", "San Marino"},
                        {"fr", "Saint-Marin"},
                        {"it", "San Marino"},
                        {"ru", "Сан-Марино"}
                    }
                },
                {"SOL", new Dictionary<string, string>
                    {
                        {"code", "SOL"},
                        {"en", "Solomon Islands"},
                        {"nb", "Salomonøyene"},
                        {"de", "Salomonen"},
                        {"es", "Islas Salomón"},
                        {"fr", "Salomon"},
                        {"it", "Isole Salomone"},
                        {"ru", "Соломоновы Острова"}
                    }
                },
                {"SOM", new Dictionary<string, string>
                    {
                        {"code", "SOM"},
                        {"en", "Somalia"},
                        {"nb", "Somalia"},
                        {"de", "Somalia"},
                        {"es", "Somalia"},
                        {"fr", "Somalie"},
                        {"it", "Somalia"},
                        {"ru", "Сомали"}
                    }
                },
                {"SRI", new Dictionary<string, string>
                    {
                        {"code", "SRI"},
                        {"en", "Sri Lanka"},
                        {"nb", "Sri Lanka"},
                        {"de", "Sri Lanka"},
                        {"es", "Sri Lanka"},
                        {"fr", "Sri Lanka"},
                        {"it", "Sri Lanka"},
                        {"ru", "Шри-Ланка"}
                    }
                },
                {"STP", new Dictionary<string, string>
                    {
                        {"code", "STP"},
                        {"en", "Sao Tome and Principe"},
                        {"nb", "Sao Tome og Principe"},
                        {"de", "São Tomé und Príncipe"},
                        {"es", "Santo Tomé y Príncipe"},
                        {"fr", "Sao Tomé-et-Principe"},
                        {"it", "São Tomé e Príncipe"},
                        {"ru", "Сан-Томе и Принсипи"}
                    }
                },
                {"SUD", new Dictionary<string, string>
                    {
                        {"code", "SUD"},
                        {"en", "Sudan"},
                        {"nb", "Sudan"},
                        {"de", "Sudan"},
                        {"es", "Sudán"},
                        {"fr", "Soudan"},
                        {"it", "Sudan"},
                        {"ru", "Судан"}
                    }
                },
                {"SUI", new Dictionary<string, string>
                    {
                        {"code", "SUI"},
                        {"en", "Switzerland"},
                        {"nb", "Sveits"},
                        {"de", "Schweiz (Confoederatio Helvetica)"},
                        {"es", "Suiza"},
                        {"fr", "Suisse"},
                        {"it", "Svizzera"},
                        {"ru", "Швейцария"}
                    }
                },
                {"SUR", new Dictionary<string, string>
                    {
                        {"code", "SUR"},
                        {"en", "Suriname"},
                        {"nb", "Surinam"},
                        {"de", "Suriname"},
                        {"es", "Surinam"},
                        {"fr", "Suriname"},
                        {"it", "Suriname"},
                        {"ru", "Суринам"}
                    }
                },
                {"SVK", new Dictionary<string, string>
                    {
                        {"code", "SVK"},
                        {"en", "Slovakia"},
                        {"nb", "Slovakia"},
                        {"de", "Slowakei"},
                        {"es", "Eslovaquia"},
                        {"fr", "Slovaquie"},
                        {"it", "Slovacchia"},
                        {"ru", "Словакия"}
                    }
                },
                {"SWE", new Dictionary<string, string>
                    {
                        {"code", "SWE"},
                        {"en", "Sweden"},
                        {"nb", "Sverige"},
                        {"de", "Schweden"},
                        {"es", "Suecia"},
                        {"fr", "Suède"},
                        {"it", "Svezia"},
                        {"ru", "Швеция"}
                    }
                },
                {"SWZ", new Dictionary<string, string>
                    {
                        {"code", "SWZ"},
                        {"en", "Swaziland"},
                        {"nb", "Swaziland"},
                        {"de", "Swasiland"},
                        {"es", "Suazilandia"},
                        {"fr", "Swaziland"},
                        {"it", "Swaziland"},
                        {"ru", "Свазиленд"}
                    }
                },
                {"SYR", new Dictionary<string, string>
                    {
                        {"code", "SYR"},
                        {"en", "Syria"},
                        {"nb", "Syria"},
                        {"de", "Syrien, Arabische Republik"},
                        {"es", "Siria"},
                        {"fr", "Syrie (République arabe syrienne)"},
                        {"it", "Repubblica Araba Siriana"},
                        {"ru", "Сирия"}
                    }
                },
                {"TAN", new Dictionary<string, string>
                    {
                        {"code", "TAN"},
                        {"en", "Tanzania"},
                        {"nb", "Tanzania"},
                        {"de", "Tansania, Vereinigte Republik"},
                        {"es", "Tanzania"},
                        {"fr", "Tanzanie, République unie de"},
                        {"it", "Tanzania"},
                        {"ru", "Танзания"}
                    }
                },
                {"TGA", new Dictionary<string, string>
                    {
                        {"code", "TGA"},
                        {"en", "Tonga"},
                        {"nb", "Tonga"},
                        {"de", "Tonga"},
                        {"es", "Tonga"},
                        {"fr", "Tonga"},
                        {"it", "Tonga"},
                        {"ru", "Тонга"}
                    }
                },
                {"THA", new Dictionary<string, string>
                    {
                        {"code", "THA"},
                        {"en", "Thailand"},
                        {"nb", "Thailand"},
                        {"de", "Thailand"},
                        {"es", "Tailandia"},
                        {"fr", "Thaïlande"},
                        {"it", "Thailandia"},
                        {"ru", "Таиланд"}
                    }
                },
                {"TJK", new Dictionary<string, string>
                    {
                        {"code", "TJK"},
                        {"en", "Tajikistan"},
                        {"nb", "Tajikistan"},
                        {"de", "Tadschikistan"},
                        {"es", "Tayikistán"},
                        {"fr", "Tadjikistan"},
                        {"it", "Tagikistan"},
                        {"ru", "Таджикистан"}
                    }
                },
                {"TKM", new Dictionary<string, string>
                    {
                        {"code", "TKM"},
                        {"en", "Turkmenistan"},
                        {"nb", "Turkmenistan"},
                        {"de", "Turkmenistan"},
                        {"es", "Turkmenistán"},
                        {"fr", "Turkménistan"},
                        {"it", "Turkmenistan"},
                        {"ru", "Туркмения"}
                    }
                },
                {"TOG", new Dictionary<string, string>
                    {
                        {"code", "TOG"},
                        {"en", "Togo"},
                        {"nb", "Togo"},
                        {"de", "Togo"},
                        {"es", "Togo"},
                        {"fr", "Togo"},
                        {"it", "Togo"},
                        {"ru", "Того"}
                    }
                },
                {"TRI", new Dictionary<string, string>
                    {
                        {"code", "TRI"},
                        {"en", "Trinidad and Tobago"},
                        {"nb", "Trinidad og Tobago"},
                        {"de", "Trinidad und Tobago"},
                        {"es", "Trinidad y Tobago"},
                        {"fr", "Trinité-et-Tobago"},
                        {"it", "Trinidad e Tobago"},
                        {"ru", "Тринидад и Тобаго"}
                    }
                },
                {"TUN", new Dictionary<string, string>
                    {
                        {"code", "TUN"},
                        {"en", "Tunisia"},
                        {"nb", "Tunisia"},
                        {"de", "Tunesien"},
                        {"es", "Túnez"},
                        {"fr", "Tunisie"},
                        {"it", "Tunisia"},
                        {"ru", "Тунис"}
                    }
                },
                {"TUR", new Dictionary<string, string>
                    {
                        {"code", "TUR"},
                        {"en", "Turkey"},
                        {"nb", "Tyrkia"},
                        {"de", "Türkei"},
                        {"es", "Turquía"},
                        {"fr", "Turquie"},
                        {"it", "Turchia"},
                        {"ru", "Турция"}
                    }
                },
                {"UAE", new Dictionary<string, string>
                    {
                        {"code", "UAE"},
                        {"en", "United Arab Emirates"},
                        {"nb", "De forente arabiske emirater"},
                        {"de", "Vereinigte Arabische Emirate"},
                        {"es", "Emiratos Árabes Unidos"},
                        {"fr", "Émirats arabes unis"},
                        {"it", "Emirati Arabi Uniti"},
                        {"ru", "ОАЭ"}
                    }
                },
                {"UGA", new Dictionary<string, string>
                    {
                        {"code", "UGA"},
                        {"en", "Uganda"},
                        {"nb", "Uganda"},
                        {"de", "Uganda"},
                        {"es", "Uganda"},
                        {"fr", "Ouganda"},
                        {"it", "Uganda"},
                        {"ru", "Уганда"}
                    }
                },
                {"UKR", new Dictionary<string, string>
                    {
                        {"code", "UKR"},
                        {"en", "Ukraine"},
                        {"nb", "Ukraina"},
                        {"de", "Ukraine"},
                        {"es", "Ucrania"},
                        {"fr", "Ukraine"},
                        {"it", "Ucraina"},
                        {"ru", "Украина"}
                    }
                },
                {"URU", new Dictionary<string, string>
                    {
                        {"code", "URU"},
                        {"en", "Uruguay"},
                        {"nb", "Uruguay"},
                        {"de", "Uruguay"},
                        {"es", "Uruguay"},
                        {"fr", "Uruguay"},
                        {"it", "Uruguay"},
                        {"ru", "Уругвай"}
                    }
                },
                {"USA", new Dictionary<string, string>
                    {
                        {"code", "USA"},
                        {"en", "United States"},
                        {"nb", "USA"},
                        {"de", "Vereinigte Staaten von Amerika"},
                        {"es", "Estados Unidos"},
                        {"fr", "États-Unis"},
                        {"it", "Stati Uniti d'America"},
                        {"ru", "США"}
                    }
                },
                {"UZB", new Dictionary<string, string>
                    {
                        {"code", "UZB"},
                        {"en", "Uzbekistan"},
                        {"nb", "Uzbekistan"},
                        {"de", "Usbekistan"},
                        {"es", "Uzbekistán"},
                        {"fr", "Ouzbékistan"},
                        {"it", "Uzbekistan"},
                        {"ru", "Узбекистан"}
                    }
                },
                {"VAN", new Dictionary<string, string>
                    {
                        {"code", "VAN"},
                        {"en", "Vanuatu"},
                        {"nb", "Vanuatu"},
                        {"de", "Vanuatu"},
                        {"es", "Vanuatu"},
                        {"fr", "Vanuatu"},
                        {"it", "Vanuatu"},
                        {"ru", "Вануату"}
                    }
                },
                {"VEN", new Dictionary<string, string>
                    {
                        {"code", "VEN"},
                        {"en", "Venezuela"},
                        {"nb", "Venezuela"},
                        {"de", "Venezuela"},
                        {"es", "Venezuela"},
                        {"fr", "Venezuela"},
                        {"it", "Venezuela"},
                        {"ru", "Венесуэла"}
                    }
                },
                {"VIE", new Dictionary<string, string>
                    {
                        {"code", "VIE"},
                        {"en", "Vietnam"},
                        {"nb", "Vietnam"},
                        {"de", "Vietnam"},
                        {"es", "Vietnam"},
                        {"fr", "Viêt Nam"},
                        {"it", "Vietnam"},
                        {"ru", "Вьетнам"}
                    }
                },
                {"VIN", new Dictionary<string, string>
                    {
                        {"code", "VIN"},
                        {"en", "Saint Vincent and the Grenadines"},
                        {"nb", "Saint Vincent og Grenadines"},
                        {"de", "St. Vincent und die Grenadinen"},
                        {"es", "San Vicente y las Granadinas"},
                        {"fr", "Saint-Vincent-et-les Grenadines"},
                        {"it", "Saint Vincent e Grenadine"},
                        {"ru", "Сент-Винсент и Гренадины"}
                    }
                },
                {"YEM", new Dictionary<string, string>
                    {
                        {"code", "YEM"},
                        {"en", "Yemen"},
                        {"nb", "Yemen"},
                        {"de", "Jemen"},
                        {"es", "Yemen"},
                        {"fr", "Yémen"},
                        {"it", "Yemen"},
                        {"ru", "Йемен"}
                    }
                },
                {"ZAM", new Dictionary<string, string>
                    {
                        {"code", "ZAM"},
                        {"en", "Zambia"},
                        {"nb", "Zambia"},
                        {"de", "Sambia"},
                        {"es", "Zambia"},
                        {"fr", "Zambie"},
                        {"it", "Zambia"},
                        {"ru", "Замбия"}
                    }
                },
                {"ZIM", new Dictionary<string, string>
                    {
                        {"code", "ZIM"},
                        {"en", "Zimbabwe"},
                        {"nb", "Zimbabwe"},
                        {"de", "Simbabwe"},
                        {"es", "Zimbabue"},
                        {"fr", "Zimbabwe"},
                        {"it", "Zimbabwe"},
                        {"ru", "Зимбабве"}
                    }
                }
            };

        /// <summary>
        /// Only stores the settings service. It does not read any settings here, so the current
        /// language is fetched later, on each lookup. This is why a language change made after
        /// construction is still picked up.
        /// </summary>
        public SharedCountryHandler(IUserSettingsService userSettings)
        {
            // No null check. A null service is discovered only when GetSettings is first called,
            // which is inside one of the lookup methods below.
            _userSettings = userSettings;
        }

        /// <summary>
        /// Decides which inner-dictionary key a lookup uses. It returns the stored language
        /// unchanged, except that "cn" becomes "en". There is no table column for "cn", so without
        /// this step a user set to "cn" would hit KeyNotFoundException on every lookup. The method
        /// does not check the returned value against the table, so any other unsupported code, or a
        /// null, is passed through to the indexer as it is. GetSettings is called once for the
        /// comparison and again for the return value, so each lookup that is not "cn" reads the
        /// settings twice.
        /// </summary>
        private string GetCurrentLanguageFallback()
        {
            // The == comparison on strings is ordinal and case-sensitive, so only the exact
            // lowercase "cn" is redirected. "CN" or "cn-CN" fall through to the else branch and
            // will not match a table key either.
            if (_userSettings.GetSettings().Currentlanguage == "cn") {
                // "en" is a key in the table's inner dictionaries, so redirected lookups resolve.
                // For example, with the setting "cn", GetCountryName("GER") reads the "en" entry
                // and returns "Germany".
                return "en";
            }
            else {
                // For example, "nb" returns "nb", so GetCountryName("GER") yields "Tyskland". A
                // null setting reaches the dictionary indexer as a null key, which throws
                // ArgumentNullException. A value such as "sv" has no inner entry and throws
                // KeyNotFoundException at the point where the name is read.
                return _userSettings.GetSettings().Currentlanguage;
            }
        }

        /// <summary>
        /// Builds one Country per table entry, pairing the code with its name in the current
        /// language. The query is deferred: nothing runs until the caller enumerates it. At that
        /// point the language is read once per country, and each enumeration creates new Country
        /// objects. Dictionary does not promise an enumeration order, so callers that need a sorted
        /// list must sort it themselves. An unsupported language setting does not throw here; it
        /// throws from the caller's enumeration instead.
        /// </summary>
        public IEnumerable<Country> GetCountryList()
        {
            // GetCurrentLanguageFallback sits inside the lambda, so the settings service is
            // consulted for each element rather than once per call. If the language changes
            // partway through an enumeration, later countries are named in the new language.
            return _resources.Select(x => new Country(x.Key, x.Value[GetCurrentLanguageFallback()]));
        }

        /// <summary>
        /// Returns the countries whose CountryCode equals one of the given LanguageCode values. The
        /// results follow the order of the input array, not the table order. An input code with no
        /// match is skipped. A code that appears twice in the input produces the matching country
        /// twice. A null array throws as soon as foreach starts, and a null element throws at
        /// language.LanguageCode.
        /// </summary>
        public IEnumerable<Country> GetCountryList(Language[] languageCodes)
        {
            // This is a deferred query, not a list. Each FirstOrDefault below re-runs it from the
            // first table entry, building new Country objects and reading the language again until
            // it finds a match. The cost is therefore roughly the table size times the input
            // length. With an empty input array the query never runs, so even an unsupported
            // language setting causes no exception.
            var result = _resources.Select(x => new Country(x.Key, x.Value[GetCurrentLanguageFallback()]));
            // A separate list is built so that the result is materialized in input order. Callers
            // therefore get a stable collection rather than another deferred query over the table.
            var countries = new List<Country>();
            // The loop runs once per requested code. Each pass stops scanning at the first country
            // whose code matches. An unsupported language setting throws KeyNotFoundException on
            // the first pass that builds a Country.
            foreach (var language in languageCodes)
            {
                // Equals here is the instance method of whatever type CountryCode has, called with
                // LanguageCode as its argument. For strings this is an ordinal, case-sensitive
                // match, so "nor" will not match a country coded "NOR". If the two values are of
                // different types, Equals(object) returns false and the country is skipped. A null
                // CountryCode on a built Country would throw at this call.
                var c = result.FirstOrDefault(x => x.CountryCode.Equals(language.LanguageCode));
                // FirstOrDefault returns null when no country matches. This check is what drops
                // unknown codes silently instead of adding null entries to the result.
                if (c != null)
                {
                    // The Country added here is the instance created during this pass's
                    // enumeration. Two matches for the same code are therefore separate objects,
                    // not one shared instance.
                    countries.Add(c);
                }
            }
            // The list is returned as IEnumerable, so callers see a fixed snapshot. Later language
            // changes do not rename countries already returned, unlike the parameterless overload,
            // whose deferred query is re-evaluated on each enumeration.
            return countries;
        }

        /// <summary>
        /// Resolves one code to its name in the current language and returns an empty string for
        /// any failure. Failures include a null code, an unknown or wrongly cased code, an
        /// unsupported or null language, and a failing settings service. Because the empty string
        /// is returned in all of these cases, a caller cannot tell which one happened. For example,
        /// with language "fr", " ESP " is trimmed to "ESP" and returns "Espagne", while "esp"
        /// returns "".
        /// </summary>
        public string GetCountryName(string countryCode)
        {
            // The try covers the Trim call, both dictionary lookups and the settings read inside
            // GetCurrentLanguageFallback. Any exception from these steps ends in the empty-string
            // return below.
            try
            {
                // Trim removes surrounding whitespace, which lets the comma-separated overload
                // accept "NOR, SWE". It does not change case, so the code must be in the same case
                // as the table keys. The first indexer selects the country and the second selects
                // the language column. Each throws KeyNotFoundException when its key is absent.
                return _resources[countryCode.Trim()][GetCurrentLanguageFallback()];
            }
            catch
            {
                // The bare catch also absorbs NullReferenceException from a null code or a null
                // settings service. This makes the method never throw. A caller that needs to
                // distinguish a failure must compare the result with String.Empty.
                return String.Empty;
            }
        }

        /// <summary>
        /// Maps a comma-separated string of codes to an array of names, one per piece, with
        /// positions preserved. With language "en", "NOR, SWE" gives ["Norway", "Sweden"].
        /// "NOR,,XYZ" gives ["Norway", "", ""], because both the empty piece and the unknown code
        /// fall into GetCountryName's empty-string case. The output length always equals the number
        /// of pieces, so an empty input string gives a one-element array containing "".
        /// </summary>
        public string[] GetCountryList(string countryCodes)
        {
            // Split runs before any try block, so a null countryCodes throws
            // NullReferenceException to the caller, unlike a null single code passed to
            // GetCountryName. ToArray forces evaluation, so every name is resolved in the language
            // that is current during this call.
            return countryCodes.Split(',').Select(GetCountryName).ToArray();
        }
    }
}
