/*
 * Contract for loading integer sound resources into integer ids, then playing, unloading and
 * releasing them.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared
{
    public interface ISoundService
    {
        List<int> Load(List<int> soundResources);

        void Play(int soundId);

        void Unload(List<int> soundResources);

        void Release();
    }
}
