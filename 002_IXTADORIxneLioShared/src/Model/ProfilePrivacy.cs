/*
 * Represents profile visibility as one of two fixed instances, public or private, each carrying a
 * translation key wrapped in a Literal. FromValue turns a stored boolean back into the matching
 * shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class ProfilePrivacy
    {
        /// <summary>
        /// Holds exactly one entry per boolean value. FromValue depends on this, because Single
        /// throws if no entry or more than one entry matches.
        /// </summary>
        public static readonly IEnumerable<ProfilePrivacy> All = new[]
            {
                new ProfilePrivacy(false, "PrivacyPublic"),
                new ProfilePrivacy(true, "PrivacyPrivate")
            };

        public ProfilePrivacy(bool isPrivate, string translationKey)
            : this(isPrivate, new Literal(translationKey)) { }

        private ProfilePrivacy(bool isPrivate, Literal name)
        {
            IsPrivate = isPrivate;
            Name = name;
        }

        public bool IsPrivate { get; private set; }

        public Literal Name { get; private set; }

        public static ProfilePrivacy FromValue(bool value)
        {
            return All.Single(m => m.IsPrivate == value);
        }
    }
}
