/*
 * Chooses between English and German for every visible text and turns English source strings into
 * German on request. Apply reduces a stored setting of "auto", "en" or "de" to one German flag,
 * asking the Windows UI culture only for "auto". T and F read that flag on each call and look up
 * the exact English text in an ordinal dictionary. They return the English unchanged when German
 * is off or no entry matches. Until Apply runs, Choice reads "auto" but German is still false, so
 * every text comes back in English. The dictionary can also be enumerated and queried for
 * membership whatever language is active.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MeetingTranscript
{
    /// <summary>
    /// The interface language.
    ///
    /// Every text in the interface is written in English in the source. German texts are
    /// looked up here; texts without a translation fall back to English.
    /// </summary>
    internal static class Lang
    {
        /// <summary>
        /// The only values Apply accepts as a setting; anything else becomes "auto". Matching is
        /// exact and case-sensitive, so "DE" or "de-DE" also fall back to "auto". Apply only tests
        /// membership here, so the order of the entries has no effect. A value added here alone
        /// would be stored in Choice, but German would stay false and Code would still report "en",
        /// because Apply and Code only recognise "de".
        /// </summary>
        internal static readonly string[] Choices = { "auto", "en", "de" };
        /// <summary>
        /// The validated setting, always one of the Choices entries. It reads "auto" from type
        /// initialization until Apply stores something else. It keeps "auto" even after Apply has
        /// resolved it, so code that saves or shows the setting sees the user's choice rather than
        /// the outcome.
        /// </summary>
        internal static string Choice { get; private set; }
        /// <summary>
        /// The resolved language that T, F and Code read on every call. It is computed only inside
        /// Apply and is false until Apply has run. If the Windows UI language changes later, it is
        /// not updated; it changes only when Apply is called again.
        /// </summary>
        internal static bool German { get; private set; }

        /// <summary>
        /// Stores a setting and resolves it to the German flag in one step; it must run before
        /// texts are fetched for German to take effect. Examples: Apply("de") gives Choice "de" and
        /// German true. Apply("en") on a German Windows gives German false. Apply("auto") on a
        /// de-AT Windows gives German true. Apply("fr") or Apply(null) give Choice "auto", so the
        /// Windows language decides. Texts already fetched keep the language that was active when
        /// they were fetched.
        /// </summary>
        internal static void Apply(string choice)
        {
            // Array.IndexOf compares with string equality and returns -1 for null or any unlisted
            // value, so Choice can never hold anything outside Choices. That is the reason the
            // next line only needs to test "de" and "auto".
            Choice = Array.IndexOf(Choices, choice) >= 0 ? choice : "auto";
            // The Windows language is consulted only for "auto" and only at this moment, through
            // the UI culture of the calling thread. Every UI language other than German resolves
            // to English, so a French or Spanish Windows with "auto" gets English texts.
            German = Choice == "de" || (Choice == "auto" && WindowsIsGerman);
        }

        /// <summary>
        /// Re-reads the culture on every access rather than caching it. It can therefore differ
        /// from German when Choice is "de" or "en", or when the culture changed after Apply. This
        /// lets a settings screen describe what "auto" would choose regardless of the active
        /// setting.
        /// </summary>
        internal static bool WindowsIsGerman
        {
            // TwoLetterISOLanguageName drops the region, so de-DE, de-AT and de-CH all give "de"
            // and count as German. en-US gives "en", and the invariant culture gives "iv"; both
            // count as not German.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de"; }
        }

        /// <summary>The two-letter code of the interface language.</summary>
        internal static string Code { get { return German ? "de" : "en"; } }

        /// <summary>
        /// Returns the German text for an exact English key, or the English text itself. Example
        /// with German on: T("Cancel") gives "Abbrechen". T("cancel") or "Cancel " (with a trailing
        /// space) find no entry and come back unchanged, because the comparer is ordinal. With
        /// German off, every input, including keys that exist, is returned as given.
        /// </summary>
        internal static string T(string english)
        {
            // Testing German first skips the lookup entirely for English users. The null check is
            // needed because Dictionary.TryGetValue throws ArgumentNullException on a null key;
            // this way null passes through as null instead.
            if (!German || english == null) return english;
            // A missing entry is not an error: TryGetValue returns false, and the English key is
            // shown, so untranslated texts still appear, in English.
            string translated;
            // Only whole strings are matched, so a sentence built by concatenating pieces is found
            // only if that exact full sentence is a key. Reusable pieces such as "Your voice: "
            // are therefore stored as separate keys.
            return De.TryGetValue(english, out translated) ? translated : english;
        }

        /// <summary>Translates a format string, then fills in the values.</summary>
        internal static string F(string englishFormat, params object[] values)
        {
            // The format is translated before the values are inserted, so the dictionary key is
            // the unfilled pattern. Example with German: F("Support {0}", name) looks up "Support
            // {0}", gets "{0} unterstützen" and then fills it. Indexed placeholders let the German
            // text reorder the values. The values are formatted with CurrentCulture, not the UI
            // language, so numbers and dates follow the Windows regional settings. A null format
            // reaches string.Format as null and throws. A translation that uses a placeholder
            // index beyond the values passed throws FormatException.
            return string.Format(CultureInfo.CurrentCulture, T(englishFormat), values);
        }

        /// <summary>Whether a German text exists for the given English text.</summary>
        internal static bool HasGerman(string english) { return De.ContainsKey(english); }
        /// <summary>
        /// Yields every English/German pair whatever German is set to, for example to list or check
        /// all translations. The enumeration order is the dictionary's own order and is not
        /// promised to match the order of the entries in the source.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, string>> GermanTexts { get { return De; } }

        /// <summary>
        /// Keys are the exact English texts passed to T and F, and values are their German
        /// versions. Each value keeps the same {n} placeholders as its key, and F relies on that.
        /// Some values equal their key, such as "Version {0}" and "Pro"; HasGerman still reports
        /// true for these. Several keys, such as "Create an account" and "Create account", share
        /// the same German value. The filter string keeps the same |-separated wildcard parts in
        /// German, and "Stop &amp;&amp; transcribe" keeps its doubled ampersand. The initializer
        /// calls Add for each entry, so a repeated key would throw while the type is being
        /// initialized.
        /// </summary>
        private static readonly Dictionary<string, string> De =
            new Dictionary<string, string>(StringComparer.Ordinal)
        {
            { "Press", "Drücken" },

            // Sign-in, account and consent.
            { "Two-step sign-in could not be set up.", "Die Zwei-Schritt-Anmeldung konnte nicht eingerichtet werden." },
            { "Use at least {0} characters for the password.", "Verwenden Sie für das Passwort mindestens {0} Zeichen." },
            { "The sign-in service gave no session.", "Der Anmeldedienst hat keine Sitzung zurückgegeben." },
            { "Accounts are not set up in this copy of {0}.", "In dieser Kopie von {0} sind keine Konten eingerichtet." },
            { "The sign-in service cannot be reached. Check the internet connection and try again.", "Der Anmeldedienst ist nicht erreichbar. Prüfen Sie die Internetverbindung und versuchen Sie es erneut." },
            { "The email address or password is not right.", "E-Mail-Adresse oder Passwort stimmen nicht." },
            { "Please confirm your email address first. Enter the code from the email we sent you.", "Bitte bestätigen Sie zuerst Ihre E-Mail-Adresse. Geben Sie den Code aus der E-Mail ein, die wir Ihnen geschickt haben." },
            { "The code is wrong or has expired. Ask for a new one and try again.", "Der Code ist falsch oder abgelaufen. Fordern Sie einen neuen an und versuchen Sie es erneut." },
            { "An account with this email address already exists. Sign in, or reset the password.", "Für diese E-Mail-Adresse gibt es bereits ein Konto. Melden Sie sich an oder setzen Sie das Passwort zurück." },
            { "Choose a stronger password: at least {0} characters, ideally with letters, digits and symbols.", "Wählen Sie ein sichereres Passwort: mindestens {0} Zeichen, am besten mit Buchstaben, Ziffern und Sonderzeichen." },
            { "Too many attempts. Wait a minute, then try again.", "Zu viele Versuche. Warten Sie eine Minute und versuchen Sie es dann erneut." },
            { "The code from the authenticator app is not right. Use the current code and try again.", "Der Code aus der Authenticator-App stimmt nicht. Verwenden Sie den aktuellen Code und versuchen Sie es erneut." },
            { "The new password must be different from the old one.", "Das neue Passwort muss sich vom alten unterscheiden." },
            { "Check the email address.", "Prüfen Sie die E-Mail-Adresse." },
            { "New accounts are not accepted at the moment.", "Zurzeit können keine neuen Konten angelegt werden." },
            { "The confirmation email could not be sent to this address yet (the email sender is still being set up).", "Die Bestätigungs-E-Mail kann an diese Adresse noch nicht gesendet werden (der E-Mail-Versand wird noch eingerichtet)." },
            { "The sign-in service answered with an error ({0}).", "Der Anmeldedienst hat mit einem Fehler geantwortet ({0})." },
            { "Email address", "E-Mail-Adresse" },
            { "Password", "Passwort" },
            { "Repeat the password", "Passwort wiederholen" },
            { "6-digit code", "6-stelliger Code" },
            { "I accept the Terms of Use", "Ich akzeptiere die Nutzungsbedingungen" },
            { "Read them", "Lesen" },
            { "Sign in", "Anmelden" },
            { "Sign in to use {0}. Your meetings and transcripts stay on this PC.", "Melden Sie sich an, um {0} zu nutzen. Ihre Besprechungen und Transkripte bleiben auf diesem PC." },
            { "Create an account", "Konto erstellen" },
            { "Forgot password?", "Passwort vergessen?" },
            { "The Terms of Use could not be opened:", "Die Nutzungsbedingungen konnten nicht geöffnet werden:" },
            { "Create your account", "Konto erstellen" },
            { "Use any email address. We send a 6-digit code to it to confirm it is yours. The password needs at least {0} characters.", "Verwenden Sie eine beliebige E-Mail-Adresse. Wir senden einen 6-stelligen Code dorthin, um zu bestätigen, dass sie Ihnen gehört. Das Passwort braucht mindestens {0} Zeichen." },
            { "Create account", "Konto erstellen" },
            { "I already have an account", "Ich habe bereits ein Konto" },
            { "Check your email", "E-Mails prüfen" },
            { "Enter the 6-digit code we sent to {0}. It can take a minute; also look in the spam folder.", "Geben Sie den 6-stelligen Code ein, den wir an {0} gesendet haben. Das kann eine Minute dauern; sehen Sie auch im Spam-Ordner nach." },
            { "Confirm", "Bestätigen" },
            { "Send a new code", "Neuen Code senden" },
            { "A new code is on its way.", "Ein neuer Code ist unterwegs." },
            { "Back", "Zurück" },
            { "Reset your password", "Passwort zurücksetzen" },
            { "Enter your email address. We send a 6-digit code to it.", "Geben Sie Ihre E-Mail-Adresse ein. Wir senden einen 6-stelligen Code dorthin." },
            { "Send code", "Code senden" },
            { "Back to sign in", "Zurück zur Anmeldung" },
            { "Set a new password", "Neues Passwort festlegen" },
            { "Enter the 6-digit code we sent to {0} and choose a new password.", "Geben Sie den 6-stelligen Code ein, den wir an {0} gesendet haben, und wählen Sie ein neues Passwort." },
            { "Save password", "Passwort speichern" },
            { "Two-step sign-in", "Zwei-Schritt-Anmeldung" },
            { "Enter the current 6-digit code from your authenticator app.", "Geben Sie den aktuellen 6-stelligen Code aus Ihrer Authenticator-App ein." },
            { "Verify", "Prüfen" },
            { "Cancel", "Abbrechen" },
            { "Enter your email address.", "Geben Sie Ihre E-Mail-Adresse ein." },
            { "Enter your password.", "Geben Sie Ihr Passwort ein." },
            { "Enter a valid email address.", "Geben Sie eine gültige E-Mail-Adresse ein." },
            { "The two passwords are different.", "Die beiden Passwörter stimmen nicht überein." },
            { "Please accept the Terms of Use to create an account.", "Bitte akzeptieren Sie die Nutzungsbedingungen, um ein Konto zu erstellen." },
            { "Enter the 6-digit code from the email.", "Geben Sie den 6-stelligen Code aus der E-Mail ein." },
            { "Use at least {0} characters for the new password.", "Verwenden Sie für das neue Passwort mindestens {0} Zeichen." },
            { "Enter the 6-digit code from the authenticator app.", "Geben Sie den 6-stelligen Code aus der Authenticator-App ein." },
            { "Your email address is not confirmed yet. We sent you a new code.", "Ihre E-Mail-Adresse ist noch nicht bestätigt. Wir haben Ihnen einen neuen Code geschickt." },
            { "Turn on", "Einschalten" },
            { "1. Scan this code with an authenticator app (Microsoft Authenticator, Google Authenticator, 1Password …).", "1. Scannen Sie diesen Code mit einer Authenticator-App (Microsoft Authenticator, Google Authenticator, 1Password …)." },
            { "Or type this setup key into the app:", "Oder geben Sie diesen Einrichtungsschlüssel in die App ein:" },
            { "2. Enter the 6-digit code the app shows now:", "2. Geben Sie den 6-stelligen Code ein, den die App jetzt anzeigt:" },
            { "Enter the 6-digit code from the app.", "Geben Sie den 6-stelligen Code aus der App ein." },

            { "Offer a transcript when a call starts (Teams, Zoom, Webex, Jabber, browser calls …)", "Transkript anbieten, wenn ein Anruf beginnt (Teams, Zoom, Webex, Jabber, Anrufe im Browser …)" },
            { "Start with Windows, in the background", "Mit Windows im Hintergrund starten" },
            { "Start recording", "Aufnahme starten" },
            { "Meeting audio level", "Pegel Besprechungston" },
            { "Microphone level", "Pegel Mikrofon" },
            { "Meetings", "Besprechungen" },
            { "Settings", "Einstellungen" },
            { "Transcribe audio file", "Audiodatei transkribieren" },
            { "Support {0}", "{0} unterstützen" },
            { "Support", "Unterstützen" },
            { "Upgrade", "Upgrade" },
            { "Terms of Use", "Nutzungsbedingungen" },
            { "Sign out", "Abmelden" },
            { "Copy transcript", "Transkript kopieren" },
            { "Open folder", "Ordner öffnen" },
            { "Transcribe again", "Neu transkribieren" },
            { "Find names", "Namen finden" },
            { "Delete", "Löschen" },
            { "Meeting audio", "Besprechungston" },
            { "Microphone", "Mikrofon" },
            { "Label speakers (You, Speaker 1, Speaker 2, …)", "Sprecher kennzeichnen (You, Speaker 1, Speaker 2, …)" },
            { "Find speaker names automatically after each meeting", "Sprechernamen nach jeder Besprechung automatisch finden" },
            { "Refresh devices", "Geräte aktualisieren" },
            { "Change…", "Ändern…" },
            { "Download", "Herunterladen" },
            { "Version {0}", "Version {0}" },
            { "●  Recording", "●  Aufnahme" },
            { "You can close this window. Recording continues in the background.", "Sie können dieses Fenster schließen. Die Aufnahme läuft im Hintergrund weiter." },
            { "Search meetings and transcripts", "Besprechungen und Transkripte durchsuchen" },
            { "Search meetings and transcripts  (Ctrl+F)", "Besprechungen und Transkripte durchsuchen  (Strg+F)" },
            { "Meeting name. Type to rename.", "Name der Besprechung. Zum Umbenennen eintippen." },
            { "Transcript", "Transkript" },
            { "Meeting audio device", "Gerät für den Besprechungston" },
            { "Microphone device", "Mikrofongerät" },
            { "Spoken language", "Gesprochene Sprache" },
            { "Accuracy", "Genauigkeit" },
            { "Automatic, mixed languages", "Automatisch, gemischte Sprachen" },
            { "German", "Deutsch" },
            { "English", "Englisch" },
            { "High (slower)", "Hoch (langsamer)" },
            { "Standard (faster)", "Standard (schneller)" },
            { "Interface language", "Sprache der Oberfläche" },
            { "Automatic (like Windows: {0})", "Automatisch (wie Windows: {0})" },
            { "Account", "Konto" },
            { "Signed in as", "Angemeldet als" },
            { "Plan", "Tarif" },
            { "Your account holds only your email address and password, kept by Supabase in Frankfurt (EU). Meetings and transcripts never leave this PC. Two-step sign-in asks for a code from an authenticator app on your phone when you sign in.", "Ihr Konto enthält nur Ihre E-Mail-Adresse und Ihr Passwort, gespeichert bei Supabase in Frankfurt (EU). Besprechungen und Transkripte verlassen diesen PC nie. Die Zwei-Schritt-Anmeldung fragt bei der Anmeldung nach einem Code aus einer Authenticator-App auf Ihrem Telefon." },
            { "Language", "Sprache" },
            { "The language of menus, buttons and messages. A change applies after the app restarts. The spoken language of meetings is set under Transcription.", "Die Sprache von Menüs, Schaltflächen und Meldungen. Eine Änderung gilt nach einem Neustart der App. Die gesprochene Sprache der Besprechungen stellen Sie unter Transkription ein." },
            { "Recording", "Aufnahme" },
            { "Automatic records every speaker and headset, including ones connected during a call, and follows the Windows communication microphone that Teams and Zoom use. When an app starts using the microphone, a small card offers a transcript; when it stops, the card offers to save it. Closing the window keeps {0} in the taskbar corner; use Exit there to close it completely.", "Automatisch nimmt alle Lautsprecher und Headsets auf, auch solche, die während eines Anrufs verbunden werden, und folgt dem Windows-Kommunikationsmikrofon, das Teams und Zoom verwenden. Wenn eine App das Mikrofon zu benutzen beginnt, bietet eine kleine Karte ein Transkript an; wenn sie aufhört, bietet die Karte das Speichern an. Wenn Sie das Fenster schließen, bleibt {0} in der Ecke der Taskleiste; mit Beenden dort schließen Sie es ganz." },
            { "Transcription", "Transkription" },
            { "Speech model", "Sprachmodell" },
            { "Speakers", "Sprecher" },
            { "Names", "Namen" },
            { "Automatic detects the language of each part of the meeting, so German and English can alternate. High accuracy uses a larger model and takes longer. Speaker labels: your microphone becomes You; the other voices are told apart on this PC (one-time download of about 60 MB) and numbered. Rename them on the meeting page. Names: an AI model on this PC reads introductions and how people address each other, and suggests names for you to confirm (one-time download of about 2.8 GB; takes a few minutes per meeting; nothing is uploaded). You can also use Find names on any meeting.", "Automatisch erkennt die Sprache jedes Abschnitts der Besprechung, sodass Deutsch und Englisch abwechseln können. Hohe Genauigkeit verwendet ein größeres Modell und dauert länger. Sprecher: Ihr Mikrofon wird zu You; die anderen Stimmen werden auf diesem PC unterschieden (einmaliger Download von etwa 60 MB) und nummeriert. Benennen Sie sie auf der Seite der Besprechung um. Namen: Ein KI-Modell auf diesem PC liest Vorstellungen und wie sich die Teilnehmer ansprechen, und schlägt Namen vor, die Sie bestätigen (einmaliger Download von etwa 2,8 GB; dauert ein paar Minuten pro Besprechung; nichts wird hochgeladen). Sie können auch bei jeder Besprechung Namen finden verwenden." },
            { "Storage", "Speicherort" },
            { "Save meetings in", "Besprechungen speichern in" },
            { "Only transcripts are saved. While a meeting is transcribed, its sound is kept encrypted in a temporary folder on this PC and deleted as soon as the transcript is written. If transcribing fails, the encrypted sound stays until Try again succeeds or the meeting is deleted.", "Gespeichert werden nur Transkripte. Während eine Besprechung transkribiert wird, liegt ihr Ton verschlüsselt in einem temporären Ordner auf diesem PC und wird gelöscht, sobald das Transkript geschrieben ist. Schlägt die Transkription fehl, bleibt der verschlüsselte Ton, bis Erneut versuchen gelingt oder die Besprechung gelöscht wird." },
            { "Contribute", "Beitragen" },
            { "{0} is free to use. If it saves you time, a contribution keeps it going: it pays for further development and for new, affordable apps. The button opens the support page in your browser.", "{0} ist kostenlos. Wenn es Ihnen Zeit spart, hält ein Beitrag es am Leben: Er bezahlt die Weiterentwicklung und neue, günstige Apps. Die Schaltfläche öffnet die Seite zum Unterstützen in Ihrem Browser." },
            { "About", "Über" },
            { "{0} {1}. Free to use during the beta. Copyright (C) 2026 Jamie Brooks, all rights reserved. Recording and transcription run on this PC; nothing is uploaded. Speech engine: whisper.cpp with Whisper large-v3-turbo or Base and the Silero speech detector. Speakers: sherpa-onnx with pyannote segmentation 3.0 and the WeSpeaker ResNet34 model (trained on VoxCeleb, CC BY 4.0). Names: llama.cpp with Qwen3.5-4B (Apache 2.0). Their licenses are listed in THIRD-PARTY-NOTICES.txt.", "{0} {1}. Während der Beta kostenlos. Copyright (C) 2026 Jamie Brooks, alle Rechte vorbehalten. Aufnahme und Transkription laufen auf diesem PC; nichts wird hochgeladen. Spracherkennung: whisper.cpp mit Whisper large-v3-turbo oder Base und der Silero-Spracherkennung. Sprecher: sherpa-onnx mit pyannote segmentation 3.0 und dem WeSpeaker-ResNet34-Modell (trainiert auf VoxCeleb, CC BY 4.0). Namen: llama.cpp mit Qwen3.5-4B (Apache 2.0). Die Lizenzen stehen in THIRD-PARTY-NOTICES.txt." },
            { "Open {0}", "{0} öffnen" },
            { "Exit", "Beenden" },
            { "The support page could not be opened:", "Die Seite zum Unterstützen konnte nicht geöffnet werden:" },
            { "No meetings yet.", "Noch keine Besprechungen." },
            { "Click Start recording to capture your first meeting.", "Klicken Sie auf Aufnahme starten, um Ihre erste Besprechung aufzunehmen." },
            { "No meetings match your search.", "Keine Besprechung passt zu Ihrer Suche." },
            { "The transcript was not finished. Use Try again to write it.", "Das Transkript wurde nicht fertig. Mit Erneut versuchen wird es geschrieben." },
            { "Not transcribed yet.", "Noch nicht transkribiert." },
            { "Try again", "Erneut versuchen" },
            { "Speakers (click to rename):", "Sprecher (zum Umbenennen klicken):" },
            { "Rename {0}", "{0} umbenennen" },
            { "Suggested names, found in what was said (on this PC). Check before using:", "Vorgeschlagene Namen, gefunden im Gesagten (auf diesem PC). Vor dem Übernehmen prüfen:" },
            { "Use all", "Alle übernehmen" },
            { "Use", "Übernehmen" },
            { "Use {0} for {1}", "{0} für {1} übernehmen" },
            { "Ignore", "Ignorieren" },
            { "Ignore {0} for {1}", "{0} für {1} ignorieren" },
            { "The name could not be used.", "Der Name konnte nicht übernommen werden." },
            { "Waiting to find names", "Wartet auf die Namenssuche" },
            { "Finding names…", "Namen werden gesucht…" },
            { "No names were found in what was said. Names are found when people introduce themselves or address each other by name.", "Im Gesagten wurden keine Namen gefunden. Namen werden gefunden, wenn sich Personen vorstellen oder einander mit Namen ansprechen." },
            { "Names could not be suggested:", "Es konnten keine Namen vorgeschlagen werden:" },
            { "New name for “{0}”:", "Neuer Name für „{0}“:" },
            { "To join two speakers that are the same person, type the other speaker's name.", "Um zwei Sprecher zusammenzuführen, die dieselbe Person sind, geben Sie den Namen des anderen Sprechers ein." },
            { "The speaker could not be renamed.", "Der Sprecher konnte nicht umbenannt werden." },
            { "The transcript appears here when it is ready.", "Das Transkript erscheint hier, sobald es fertig ist." },
            { "No speech was detected in this meeting.", "In dieser Besprechung wurde keine Sprache erkannt." },
            { "There is no transcript yet.", "Es gibt noch kein Transkript." },
            { "Turn on meeting audio or the microphone in Settings to record.", "Schalten Sie in den Einstellungen den Besprechungston oder das Mikrofon ein, um aufzunehmen." },
            { "Meeting", "Besprechung" },
            { "Recording…", "Aufnahme läuft…" },
            { "Recording could not start.", "Die Aufnahme konnte nicht starten." },
            { "Saving…", "Wird gespeichert…" },
            { "No sound was recorded", "Es wurde kein Ton aufgenommen" },
            { "No audio was captured", "Es wurde kein Audio erfasst" },
            { "Check the devices in Settings.", "Prüfen Sie die Geräte in den Einstellungen." },
            { "Saving failed", "Speichern fehlgeschlagen" },
            { "The transcript could not be prepared. The sound is kept encrypted for now; open the meeting and use Try again.", "Das Transkript konnte nicht vorbereitet werden. Der Ton bleibt vorerst verschlüsselt erhalten; öffnen Sie die Besprechung und wählen Sie Erneut versuchen." },
            { "Recording {0}", "Aufnahme {0}" },
            { "{0} – recording {1}", "{0} – Aufnahme {1}" },
            { "{0} is still recording", "{0} nimmt noch auf" },
            { "Recording for 1 hour. If the meeting is over, click here and press Stop.", "Die Aufnahme läuft seit 1 Stunde. Wenn die Besprechung vorbei ist, klicken Sie hier und dann auf Stopp." },
            { "Recording for {0} hours. If the meeting is over, click here and press Stop.", "Die Aufnahme läuft seit {0} Stunden. Wenn die Besprechung vorbei ist, klicken Sie hier und dann auf Stopp." },
            { "Automatic", "Automatisch" },
            { "Waiting to transcribe", "Wartet auf die Transkription" },
            { "Transcribing…", "Wird transkribiert…" },
            { "Transcript ready: {0}", "Transkript fertig: {0}" },
            { "Speaker names suggested: {0}", "Sprechernamen vorgeschlagen: {0}" },
            { "Transcription failed", "Transkription fehlgeschlagen" },
            { "Transcription failed: {0}", "Transkription fehlgeschlagen: {0}" },
            { "Transcribing", "Transkription" },
            { "Your voice: ", "Ihre Stimme: " },
            { "Meeting audio: ", "Besprechungston: " },
            { "Transcribing your voice", "Transkription Ihrer Stimme" },
            { "Transcribing meeting audio", "Transkription des Besprechungstons" },
            { "Transcribing on this PC, part {0} of {1}…", "Transkription auf diesem PC, Teil {0} von {1}…" },
            { "part {0}", "Teil {0}" },
            { "Transcribing on this PC. Longer meetings can take several minutes…", "Transkription auf diesem PC. Längere Besprechungen können einige Minuten dauern…" },
            { "Preparing the recording…", "Aufnahme wird vorbereitet…" },
            { "Preparing…", "Wird vorbereitet…" },
            { "Finding speaker names on this PC. Long meetings take a few minutes…", "Sprechernamen werden auf diesem PC gesucht. Lange Besprechungen dauern ein paar Minuten…" },
            { "Finding names (a few minutes)…", "Namen werden gesucht (ein paar Minuten)…" },
            { "Rebuilding the recording…", "Aufnahme wird wiederhergestellt…" },
            { "Recovery failed", "Wiederherstellung fehlgeschlagen" },
            { "The recording could not be rebuilt.", "Die Aufnahme konnte nicht wiederhergestellt werden." },
            { "This meeting has no captured audio.", "Diese Besprechung hat kein erfasstes Audio." },
            { "Audio recordings (*.wav)|*.wav|Interrupted capture tracks (*.pcm)|*.pcm", "Audioaufnahmen (*.wav)|*.wav|Unterbrochene Aufnahmespuren (*.pcm)|*.pcm" },
            { "Choose a recording to transcribe", "Aufnahme zum Transkribieren auswählen" },
            { "Choose a .pcm file inside the audio-tracks folder of a meeting.", "Wählen Sie eine .pcm-Datei im Ordner audio-tracks einer Besprechung." },
            { "The file could not be transcribed.", "Die Datei konnte nicht transkribiert werden." },
            { "The speech model could not be downloaded.", "Das Sprachmodell konnte nicht heruntergeladen werden." },
            { "Ready. Transcription runs offline.", "Bereit. Die Transkription läuft offline." },
            { "Not downloaded yet ({0}, one time).", "Noch nicht heruntergeladen ({0}, einmalig)." },
            { "The meeting could not be renamed.", "Die Besprechung konnte nicht umbenannt werden." },
            { "The transcript could not be copied.", "Das Transkript konnte nicht kopiert werden." },
            { "The folder could not be opened.", "Der Ordner konnte nicht geöffnet werden." },
            { "Move “{0}” to the Recycle Bin?", "„{0}“ in den Papierkorb verschieben?" },
            { "This removes its transcript and any audio.", "Dadurch werden das Transkript und eventuelles Audio entfernt." },
            { "The meeting could not be deleted.", "Die Besprechung konnte nicht gelöscht werden." },
            { "Windows could not list every audio device. Automatic recording still works.", "Windows konnte nicht alle Audiogeräte auflisten. Die automatische Aufnahme funktioniert trotzdem." },
            { "Automatic: all playback devices", "Automatisch: alle Wiedergabegeräte" },
            { "Automatic: Windows communication microphone", "Automatisch: Windows-Kommunikationsmikrofon" },
            { "Choose where {0} saves meetings.", "Wählen Sie, wo {0} Besprechungen speichert." },
            { "The meetings could not be read.", "Die Besprechungen konnten nicht gelesen werden." },
            { "Stops the recording and writes the transcript.", "Beendet die Aufnahme und schreibt das Transkript." },
            { "Stop", "Stopp" },
            { "Starting…", "Wird gestartet…" },
            { "Stop && transcribe", "Stoppen && transkribieren" },
            { "{0} – transcribing", "{0} – Transkription läuft" },
            { "Please sign in again.", "Bitte melden Sie sich erneut an." },
            { "Please connect to the internet and sign in again.", "Bitte verbinden Sie sich mit dem Internet und melden Sie sich erneut an." },
            { "On", "An" },
            { "Off", "Aus" },
            { "Turn off", "Ausschalten" },
            { "Wait until the recording or transcript is finished, then sign out.", "Warten Sie, bis die Aufnahme oder das Transkript fertig ist, und melden Sie sich dann ab." },
            { "You are signed out.", "Sie sind abgemeldet." },
            { "Turn off two-step sign-in? Signing in will then need only your password.", "Zwei-Schritt-Anmeldung ausschalten? Für die Anmeldung reicht dann Ihr Passwort." },
            { "Two-step sign-in could not be changed.", "Die Zwei-Schritt-Anmeldung konnte nicht geändert werden." },
            { "The new language applies the next time the app starts.", "Die neue Sprache gilt beim nächsten Start der App." },
            { "Your {0} free meetings are used up. Upgrade to transcribe new meetings; all your transcripts stay available.", "Ihre {0} kostenlosen Besprechungen sind aufgebraucht. Mit einem Upgrade können Sie weitere Besprechungen transkribieren; alle Ihre Transkripte bleiben verfügbar." },
            { "Open the upgrade page now?", "Die Upgrade-Seite jetzt öffnen?" },
            { "Free beta, unlimited meetings", "Kostenlose Beta, unbegrenzte Besprechungen" },
            { "Pro, paid until {0}", "Pro, bezahlt bis {0}" },
            { "Pro", "Pro" },
            { "Trial: {0} of {1} free meetings left", "Test: noch {0} von {1} kostenlosen Besprechungen" },
            { "Trial: all {0} free meetings used", "Test: alle {0} kostenlosen Besprechungen genutzt" },
            { "The upgrade page could not be opened:", "Die Upgrade-Seite konnte nicht geöffnet werden:" },
            { "Update to {0}", "Auf {0} aktualisieren" },
            { "Version {0} is available. Open {1} to install it.", "Version {0} ist verfügbar. Öffnen Sie {1}, um sie zu installieren." },
            { "Finish the recording or transcript first, then install the update.", "Beenden Sie zuerst die Aufnahme oder das Transkript und installieren Sie dann das Update." },
            { "Install {0} {1} now? The app closes, updates and starts again. Your meetings and settings stay.", "{0} {1} jetzt installieren? Die App schließt sich, aktualisiert sich und startet neu. Ihre Besprechungen und Einstellungen bleiben erhalten." },
            { "Downloading... {0}%", "Wird heruntergeladen... {0}%" },
            { "The update could not be installed:", "Das Update konnte nicht installiert werden:" },
            { "Meeting detected", "Besprechung erkannt" },
            { "Transcribe it? Only the transcript is saved.", "Transkribieren? Gespeichert wird nur das Transkript." },
            { "Start transcript", "Transkript starten" },
            { "Not now", "Nicht jetzt" },
            { "Never for {0}", "Nie für {0}" },
            { "Transcribing your {0} meeting. When it ends you will be asked to save the transcript.", "Ihre {0}-Besprechung wird transkribiert. Wenn sie endet, werden Sie gefragt, ob das Transkript gespeichert werden soll." },
            { "Meeting ended?", "Besprechung beendet?" },
            { "{0} stopped using the microphone.", "{0} verwendet das Mikrofon nicht mehr." },
            { "The meeting app", "Die Besprechungs-App" },
            { "Stop and save transcript", "Beenden und Transkript speichern" },
            { "Keep going", "Weiter aufnehmen" },
            { "Still recording. Use the {0} icon in the taskbar corner to stop.", "Die Aufnahme läuft weiter. Beenden Sie sie über das {0}-Symbol in der Ecke der Taskleiste." },
            { "Still transcribing. You will get a notice when the transcript is ready.", "Die Transkription läuft noch. Sie erhalten eine Nachricht, wenn das Transkript fertig ist." },
            { "Still running in the taskbar corner to notice meetings. Right-click the icon and choose Exit to close it.", "Läuft weiter in der Ecke der Taskleiste, um Besprechungen zu erkennen. Zum Schließen mit der rechten Maustaste auf das Symbol klicken und Beenden wählen." },
            { "A recording is running. Stop it first; the transcript is written afterwards.", "Eine Aufnahme läuft. Beenden Sie sie zuerst; das Transkript wird danach geschrieben." },
            { "A transcript is still being written. Exit when it is ready.", "Ein Transkript wird noch geschrieben. Beenden Sie, wenn es fertig ist." },
            { "Audio device {0}", "Audiogerät {0}" },
            { "This audio device uses an unsupported format.", "Dieses Audiogerät verwendet ein nicht unterstütztes Format." },
            { "Select at least one audio source.", "Wählen Sie mindestens eine Audioquelle." },
            { "{0} did not start.", "{0} ist nicht gestartet." },
            { "{0} could not start.", "{0} konnte nicht starten." },
            { "{0} stopped early.", "{0} hat vorzeitig aufgehört." },
            { "No playback device is being recorded yet.", "Es wird noch kein Wiedergabegerät aufgenommen." },
            { "No audio detected on meeting audio.", "Beim Besprechungston wurde kein Audio erkannt." },
            { "No audio detected on microphone.", "Beim Mikrofon wurde kein Audio erkannt." },
            { "no device is available. Waiting for one.", "kein Gerät verfügbar. Es wird auf eines gewartet." },
            { "The recording exceeds the WAV size limit.", "Die Aufnahme überschreitet die Größengrenze für WAV-Dateien." },
            { "Not a WAV file.", "Keine WAV-Datei." },
            { "The WAV file has no audio data.", "Die WAV-Datei enthält keine Audiodaten." },
            { "Installing the speaker recognition engine…", "Sprechererkennung wird installiert…" },
            { "The speaker recognition engine archive is incomplete.", "Das Archiv der Sprechererkennung ist unvollständig." },
            { "The speaker change model archive is incomplete.", "Das Archiv des Sprecherwechsel-Modells ist unvollständig." },
            { "Windows' tar tool is missing, so the speaker recognition engine cannot be unpacked.", "Das tar-Werkzeug von Windows fehlt, daher kann die Sprechererkennung nicht entpackt werden." },
            { "Unpacking failed:", "Entpacken fehlgeschlagen:" },
            { "Identifying speakers…", "Sprecher werden erkannt…" },
            { "Speaker recognition could not finish. See speakers-error.txt in the meeting folder.", "Die Sprechererkennung konnte nicht abgeschlossen werden. Siehe speakers-error.txt im Ordner der Besprechung." },
            { "Installing the AI engine…", "KI-Engine wird installiert…" },
            { "The AI engine archive is incomplete.", "Das Archiv der KI-Engine ist unvollständig." },
            { "Starting the on-device AI…", "Die KI auf diesem PC wird gestartet…" },
            { "The AI engine stopped while loading (exit code {0}).", "Die KI-Engine wurde beim Laden beendet (Code {0})." },
            { "The AI engine did not start within 3 minutes.", "Die KI-Engine ist nicht innerhalb von 3 Minuten gestartet." },
            { "The AI engine returned an error.", "Die KI-Engine hat einen Fehler gemeldet." },
            { "The AI engine gave no answer.", "Die KI-Engine hat keine Antwort gegeben." },
            { "A call started in {0} (for example Google Meet or Teams on the web).", "In {0} hat ein Anruf begonnen (zum Beispiel Google Meet oder Teams im Web)." },
            { "{0} started a call or is using the microphone.", "{0} hat einen Anruf begonnen oder verwendet das Mikrofon." },
            { "Interrupted", "Unterbrochen" },
            { "Not transcribed", "Nicht transkribiert" },
            { "{0} speakers", "{0} Sprecher" },
            { "No speech was detected.", "Es wurde keine Sprache erkannt." },
            { "The recording was interrupted. Open it to recover the audio.", "Die Aufnahme wurde unterbrochen. Öffnen Sie sie, um das Audio wiederherzustellen." },
            { "French", "Französisch" },
            { "Spanish", "Spanisch" },
            { "Italian", "Italienisch" },
            { "Dutch", "Niederländisch" },
            { "Arabic", "Arabisch" },
            { "Turkish", "Türkisch" },
            { "Polish", "Polnisch" },
            { "The text is too long for a QR code.", "Der Text ist zu lang für einen QR-Code." },
            { "Installing the transcription engine…", "Transkriptions-Engine wird installiert…" },
            { "The transcription engine archive is incomplete.", "Das Archiv der Transkriptions-Engine ist unvollständig." },
            { "Choose a WAV file that contains audio.", "Wählen Sie eine WAV-Datei, die Audio enthält." },
            { "Unsupported transcription language.", "Diese Sprache wird für die Transkription nicht unterstützt." },
            { "No separate voices were found.", "Es wurden keine unterschiedlichen Stimmen gefunden." },
            { "Speakers could not be identified:", "Die Sprecher konnten nicht erkannt werden:" },
            { "The speech engine did not produce a transcript.", "Die Spracherkennung hat kein Transkript erzeugt." },
            { "The speech engine could not finish. See transcription-error.txt in the meeting folder.", "Die Spracherkennung konnte nicht abgeschlossen werden. Siehe transcription-error.txt im Ordner der Besprechung." },
            { "No speech detected.", "Keine Sprache erkannt." },
            { "Downloading the {0}…", "Download: {0}…" },
            { "The download exceeded the expected size.", "Der Download war größer als erwartet." },
            { "The {0} failed its integrity check.", "Die Prüfung ist fehlgeschlagen: {0}." },
            { "Could not download the {0}. Check your internet connection and try again.", "Download fehlgeschlagen: {0}. Prüfen Sie Ihre Internetverbindung und versuchen Sie es erneut." },
            { "The downloaded update is damaged or not the expected file. It was deleted; try again later.", "Das heruntergeladene Update ist beschädigt oder nicht die erwartete Datei. Es wurde gelöscht; versuchen Sie es später erneut." },
            { "The audio file is incomplete.", "Die Audiodatei ist unvollständig." },
            { "Setup could not finish:", "Die Installation konnte nicht abgeschlossen werden:" },
            { "Closing Only Transcript ...", "Only Transcript wird geschlossen ..." },
            { "Only Transcript is still recording or writing a transcript. Finish that, then run Setup again.", "Only Transcript nimmt noch auf oder schreibt ein Transkript. Beenden Sie das und starten Sie die Installation erneut." },
            { "Copying files ...", "Dateien werden kopiert ..." },
            { "Adding the Start menu entry ...", "Eintrag im Startmenü wird angelegt ..." },
            { "Removing the older version ...", "Ältere Version wird entfernt ..." },
            { "Installed.", "Installiert." },
            { "Remove Only Transcript from this PC? Your meetings and transcripts are kept in their folder.", "Only Transcript von diesem PC entfernen? Ihre Besprechungen und Transkripte bleiben in ihrem Ordner erhalten." },
            { "Only Transcript is still recording or writing a transcript. Finish that, then uninstall again.", "Only Transcript nimmt noch auf oder schreibt ein Transkript. Beenden Sie das und deinstallieren Sie dann erneut." },
            { "Also remove the settings, the sign-in and downloaded speech models from this PC? Your meetings and transcripts are kept either way.", "Auch die Einstellungen, die Anmeldung und die heruntergeladenen Sprachmodelle von diesem PC entfernen? Ihre Besprechungen und Transkripte bleiben in jedem Fall erhalten." },
            { "Only Transcript was removed.", "Only Transcript wurde entfernt." },
            { "Meeting transcripts that stay on your PC. Setup installs Only Transcript for your Windows user; no administrator rights are needed. Your meetings and settings from an earlier version are kept.", "Besprechungstranskripte, die auf Ihrem PC bleiben. Die Installation richtet Only Transcript für Ihr Windows-Benutzerkonto ein; Administratorrechte sind nicht nötig. Besprechungen und Einstellungen einer früheren Version bleiben erhalten." },
            { "By installing, you accept the Terms of Use.", "Mit der Installation akzeptieren Sie die Nutzungsbedingungen." },
            { "Start Only Transcript afterwards", "Only Transcript danach starten" },
            { "Install", "Installieren" },
            { "high-accuracy speech model", "Sprachmodell (hohe Genauigkeit)" },
            { "standard speech model", "Sprachmodell (Standard)" },
            { "about 600 MB", "etwa 600 MB" },
            { "about 150 MB", "etwa 150 MB" },
            { "transcription engine", "Transkriptions-Engine" },
            { "speech detection model", "Modell zur Spracherkennung" },
            { "AI engine", "KI-Engine" },
            { "AI model (about 2.7 GB, once)", "KI-Modell (etwa 2,7 GB, einmalig)" },
            { "speaker recognition engine", "Sprechererkennung" },
            { "speaker change model", "Sprecherwechsel-Modell" },
            { "voice model", "Stimmmodell" },
        };

        /// <summary>
        /// Because an explicit static constructor is declared, the field initializers for Choices
        /// and De run first, then this body, all on the first use of any Lang member. An exception
        /// from the De initializer, such as a repeated key, would surface as a
        /// TypeInitializationException on that use and on every later use of Lang.
        /// </summary>
        static Lang()
        {
            // Gives Choice a valid value before any Apply, so code that reads the setting never
            // sees null. German is not set here and stays false, so texts remain English until
            // Apply resolves "auto" or another setting.
            Choice = "auto";
        }
    }
}
