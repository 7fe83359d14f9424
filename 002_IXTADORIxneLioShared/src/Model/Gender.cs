/*
 * Defines a fixed set of two genders, each with a code value and a Literal name built from a
 * translation key, and looks them up by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IXTADOR.IxneLio.Shared.Extensions;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class Gender
    {
        public static readonly IEnumerable<Gender> All = new[] { new Gender("m", "GenderMale") , new Gender("f", "GenderFemale") };

        public string Value { get; private set; }
        public Literal Name { get; private set; }

        /// <summary>
        /// Instances created through this constructor are not added to All, so FromValue cannot
        /// return them.
        /// </summary>
        public Gender(string value, string translationKey)
        : this(value, new Literal(translationKey))
        {

        }
        public static Gender FromValue(string value)
        {
            // A null or empty code returns null. An unknown code makes Single throw
            // InvalidOperationException.
            if (value.IsNullOrEmpty()) { return null; }
            return All.Single(m => m.Value == value);
        }

        private Gender(string value, Literal name)
        {
            Value = value;
            Name = name;
        }

        public override string ToString()
        {
            // Text comes from the Literal, not from the code value.
            return Name.ToString();
        }
    }
}
