/*
 * Checks the register forms' field rules: each entry validates its value and exposes the key of
 * the broken rule, or null when valid. Both view models are built with a signed-out context and
 * null services, since only their entries are used.
 */
using System;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The entry rules as the register forms put them together.
    /// </summary>
    public class UserEntryTests
    {
        private readonly AuthenticationContext signedOut;

        public UserEntryTests()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            signedOut = new AuthenticationContext(new MemoryKeyValueStore());
        }

        /// <summary>
        /// A null key means the value must be valid. A blank email counts as missing, while an
        /// address lacking an "@" or a dot in the domain fails format validation. A two-letter
        /// nickname padded with spaces gets NicknameNotGood rather than MissingNickname. A password
        /// of seven characters fails where eight pass.
        /// </summary>
        [Theory]
        [InlineData("Email", "ann@example.com", null)]
        [InlineData("Email", " ", "MissingEmail")]
        [InlineData("Email", "ann@example", "ProfileEmailValidation")]
        [InlineData("Email", "ann.example.com", "ProfileEmailValidation")]
        [InlineData("Nickname", "Ann", null)]
        [InlineData("Nickname", null, "MissingNickname")]
        [InlineData("Nickname", " An ", "NicknameNotGood")]
        [InlineData("Password", "secret12", null)]
        [InlineData("Password", "secret1", "PasswordNotGood")]
        public void SignUpEntriesReportTheFirstBrokenRule(string entryName, string value, string errorKey)
        {
            var form = new RegisterUserViewModel(new DialogCallbackService(), signedOut, new TempUserStorage(), null);
            // Looks the entry up by its name in the form.
            var entry = form.GetUserEntryClicked(entryName);

            entry.Value = value;

            Assert.Equal(errorKey == null, entry.Validate());
            // When Validate succeeds, ErrorMessage is null, so the key reads as null too.
            Assert.Equal(errorKey, entry.ErrorMessage?.Key);
        }

        // A negative year counts back from the current one.
        [Theory]
        [InlineData(1890, null)]
        [InlineData(1889, "ProfileYearValidation")]
        [InlineData(-3, null)]
        [InlineData(-2, "ProfileYearValidation")]
        public void BirthYearMustLieBetween1890AndThreeYearsAgo(int year, string errorKey)
        {
            var form = new RegisterViewModel(new DialogCallbackService(), null, signedOut, null, null);

            // Negative offsets go through the current year, so the edges hold every year. If the
            // current year were 2030, then -3 would become 2027, which is accepted, and -2 would
            // become 2028, which is rejected.
            form.BirthYear.Value = (year < 0 ? DateTime.UtcNow.Year + year : year).ToString();

            Assert.Equal(errorKey == null, form.BirthYear.Validate());
            Assert.Equal(errorKey, form.BirthYear.ErrorMessage?.Key);
        }

        [Theory]
        [InlineData("secret12", null)]
        [InlineData("Secret12", "PasswordMismatch")]
        public void ConfirmationMustRepeatThePassword(string confirmation, string errorKey)
        {
            var form = new RegisterViewModel(new DialogCallbackService(), null, signedOut, null, null);

            form.Password.Value = "secret12";
            form.ConfirmPassword.Value = confirmation;

            Assert.Equal(errorKey == null, form.ConfirmPassword.Validate());
            Assert.Equal(errorKey, form.ConfirmPassword.ErrorMessage?.Key);
        }
    }
}
