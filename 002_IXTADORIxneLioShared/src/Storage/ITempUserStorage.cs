/*
 * Get and set pairs for six sign-up fields kept as plain strings, including a password, plus a
 * Clear operation.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Storage{
    public interface ITempUserStorage {
        void SetEmail(String email);
        void SetNickname(String nickname);
        void SetPassword(String password);
        void SetGender(String gender);
        void SetYear(String year);
        void SetCountry(String country);
        String GetEmail();
        String GetNickname();
        String GetPassword();
        String GetGender();
        String GetYear();
        String GetCountry();
        void Clear();
    }
}
