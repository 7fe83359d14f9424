/*
 * Plays short sound effects through a single SoundPool: Load turns resource ids into pool sound
 * ids, Play plays one at the current music volume when sound effects are enabled in the user
 * settings, and Unload and Release free them.
 */
using System.Collections.Generic;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Android.Media;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

namespace IXTADOR.IxneLio.Android
{
    public class SoundService : ISoundService
    {
        readonly IMvxAndroidCurrentTopActivity topActivity;
        readonly IUserSettingsService userSettingsService;

        public SoundService() : this(
            Mvx.Resolve<IMvxAndroidCurrentTopActivity>(),
            Mvx.Resolve<IUserSettingsService>())
        {
        }

        /// <summary>
        /// The pool allows one stream at a time on the music stream type.
        /// </summary>
        readonly SoundPool soundPool = new SoundPool(1, Stream.Music, 0); 

        public SoundService(
            IMvxAndroidCurrentTopActivity topActivity, 
            IUserSettingsService userSettingsService)
        {
            this.userSettingsService = userSettingsService;
            this.topActivity = topActivity;
        }

        /// <summary>
        /// The returned ids follow the order of the input list; Play and Unload expect these ids,
        /// not the resource ids.
        /// </summary>
        public List<int> Load(List<int> soundResources)
        {
            List<int> list = new List<int>();

            if (soundPool != null)
            {
                foreach (int resource in soundResources)
                {
                    list.Add(soundPool.Load(topActivity.Activity, resource, 1));
                }
            }            

            return list;
        }
        public void Play(int soundId)
        {
            if (!userSettingsService.GetSettings().SoundEffects)
            {
                return;
            }

            AudioManager am = (AudioManager) topActivity.Activity.GetSystemService(Context.AudioService);
            float streamVolumeCurrent = am.GetStreamVolume(Stream.Music);
            float streamVolumeMax = am.GetStreamMaxVolume(Stream.Music);

            // The effect follows the device music volume: a current level of 6 out of a maximum of
            // 15 plays at 0.4 on both channels.
            float volume = streamVolumeCurrent / streamVolumeMax;
            soundPool.Play (soundId, volume, volume, 1, 0, 1.0f);
        }

        /// <summary>
        /// Expects the ids that Load returned, whatever the parameter name says.
        /// </summary>
        public void Unload(List<int> soundResources)
        {
            foreach (int resource in soundResources)
            {
                soundPool.Unload(resource);
            }
        }

        /// <summary>
        /// Frees the whole pool; Load and Play need a new SoundService after this.
        /// </summary>
        public void Release()
        {
            soundPool.Release();
        }
    }
}
