namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// A profile change: the stored profile and the one to save in its place.
    /// </summary>
    public class UpdateUserProfileRequest
    {
        public UpdateUserProfileRequest(UserProfile oldProfile, UserProfile newProfile)
        {
            OldProfile = oldProfile;
            NewProfile = newProfile;
        }

        public UserProfile OldProfile { get; private set; }
        public UserProfile NewProfile { get; private set; }
    }
}
