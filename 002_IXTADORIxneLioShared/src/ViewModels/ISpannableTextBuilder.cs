/*
 * Contract supplying text, link texts and link actions, each looked up by the same index.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels {
    public interface ISpannableTextBuilder {
        String GetLocalizedText(int index);
        List<String> GetLocalizedLinkTexts(int index);
        List<Action> GetLocalizedLinkActions(int index);
    }
}
