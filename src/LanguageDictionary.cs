/*
 * Builds a shared lookup table for a Unity game that maps fixed English source strings to display
 * text in the device's language. When the component wakes, DetectLanguage reads the platform
 * language and narrows it to one of eight supported languages, with English as the fallback. It
 * stores the result and hands it to SetLanguage. SetLanguage throws away the old table and fills a
 * new one from at most one block of literal pairs. Both stringList and systemLanguage are static,
 * so every script reads the same state through the class name. The keys act as identifiers and
 * must be matched character for character, spaces included.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageDictionary: MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and every caller. Each SetLanguage call replaces it with a new
	/// dictionary rather than clearing it, so a reference saved before a language change keeps the
	/// old entries. It starts empty, so lookups before the first SetLanguage find nothing. The
	/// default comparer is ordinal and case-sensitive, so "Start" does not match "START".
	/// </summary>
	public static Dictionary<string, string> stringList = new Dictionary<string, string>();
	/// <summary>
	/// Holds the language chosen by DetectLanguage, which is always one of the eight it accepts.
	/// SetLanguage never writes this field. Calling SetLanguage directly with, say, French leaves
	/// it at whatever detection last stored, or English if detection never ran.
	/// </summary>
	public static SystemLanguage	systemLanguage = SystemLanguage.English;

	/// <summary>
	/// Unity calls Awake once when this component is loaded. Everything it touches is static, so
	/// each extra LanguageDictionary in a scene rebuilds the same shared table again. A language
	/// picked earlier through a direct SetLanguage call is overwritten by the detected one.
	/// </summary>
	void Awake()
	{
		// For objects loaded together, Unity runs every Awake before any Start. Scripts that read
		// stringList in Start therefore see the detected language. A read from another script's
		// Awake may come before this call and find the empty initial dictionary.
		DetectLanguage();
	}

	/// <summary>
	/// Maps the device language to a supported one, then rebuilds the table. Example: a device set
	/// to Russian fails the check below, so systemLanguage becomes English and the English block is
	/// loaded. A device set to Dutch passes the check and keeps Dutch.
	/// </summary>
	public static void DetectLanguage()
	{
		SystemLanguage deviceLanguage = Application.systemLanguage;
		// The eight accepted values match the languages that have a block in SetLanguage, so
		// adding a language means adding it both here and there. A language accepted here but
		// without a block would yield an empty table. One with a block but not listed here is only
		// reachable through a direct SetLanguage call.
		if(deviceLanguage == SystemLanguage.English ||
		   deviceLanguage == SystemLanguage.Spanish ||
		   deviceLanguage == SystemLanguage.Portuguese ||
		   deviceLanguage == SystemLanguage.French ||
		   deviceLanguage == SystemLanguage.Dutch ||
		   deviceLanguage == SystemLanguage.Japanese ||
		   deviceLanguage == SystemLanguage.Italian ||
		   deviceLanguage == SystemLanguage.German )
		{
			systemLanguage = deviceLanguage;
		}
		else
		{
			// Any other value, including SystemLanguage.Unknown, lands here, so systemLanguage is
			// never left holding an unsupported language.
			systemLanguage = SystemLanguage.English;
		}

		// Passes the value just stored, which is one of the eight checked above, so the table
		// built here always comes from one of the language blocks.
		SetLanguage(systemLanguage);
	}

	/// <summary>
	/// Rebuilds stringList for lang; called with no argument, it builds English. English and
	/// Unknown share the switch case. The other seven languages are handled by the separate if
	/// blocks after it, and each test compares against a different value, so at most one block
	/// runs. Any other value, such as Korean, matches nothing and leaves the new table empty, so
	/// every later lookup through the indexer throws KeyNotFoundException.
	/// </summary>
	public static void SetLanguage(SystemLanguage lang = SystemLanguage.English)
	{
		// A new instance rather than Clear(). Dictionary.Add throws ArgumentException on a key
		// already present, so starting empty is what lets a second call, for example switching
		// from Spanish to French, add the same keys again without failing. The new dictionary is
		// published before it is filled, so any exception partway through leaves stringList partly
		// built.
		stringList = new Dictionary<string, string>();

		switch(lang)
		{
			// Unknown is grouped with English so an undetermined language still gets this table.
			// DetectLanguage never sends Unknown, but a direct call can.
			case SystemLanguage.English:
			case SystemLanguage.Unknown:
				// In this block most keys map to themselves, so the key text doubles as the
				// English display text. Editing a key here means making the same edit in every
				// other block and in whatever string callers pass to look it up; otherwise the two
				// no longer meet.
				stringList.Add ("YES", "YES");
				stringList.Add ("NO", "NO");
				stringList.Add ("START", "START");
				stringList.Add ("SETTINGS", "SETTINGS");
				stringList.Add ("OPTIONS", "OPTIONS");
				stringList.Add ("PURCHASE TIP", "PURCHASE TIP");
				stringList.Add ("Purchase any character to remove all the advertising", "Purchase any character to remove all the advertising");
				stringList.Add ("Play on landscape mode!", "Play on landscape mode!");
				stringList.Add ("Rotate your device to play on Landscape mode", "Rotate your device to play on Landscape mode");
				stringList.Add ("GET WATER!", "GET WATER!");
				stringList.Add ("SWIPE TO MOVE!", "SWIPE TO MOVE!");
				stringList.Add ("GET UP!", "GET UP!");
				stringList.Add ("GIVE UP", "GIVE UP");
				stringList.Add ("You have no extra lives", "You have no extra lives");
				stringList.Add ("Do you want to watch a video to get up?", "Do you want to watch a video to get up?");
				stringList.Add ("RECORD", "RECORD");
				stringList.Add ("STOP", "STOP");
				stringList.Add ("COMMUNITY", "COMMUNITY");
				stringList.Add ("SIGN IN FIRST!", "SIGN IN FIRST!");
				stringList.Add ("Go to the options menu and press the Sign In button", "Go to the options menu and press the Sign In button");
				stringList.Add ("SIGN IN PLAY GAMES", "SIGN IN PLAY GAMES");
				stringList.Add ("SIGN OUT PLAY GAMES", "SIGN OUT PLAY GAMES");
				stringList.Add ("REVIEW THIS GAME", "REVIEW THIS GAME");
				stringList.Add ("AUDIO", "AUDIO");
				stringList.Add ("MUSIC", "MUSIC");
				stringList.Add ("ALERTS", "ALERTS");
				stringList.Add ("RESTORE PURCHASES", "RESTORE PURCHASES");
				stringList.Add ("DEVELOPED BY:", "DEVELOPED BY:");
				// Leading and trailing spaces belong to the key, so " FREE COINS!" and "FREE
				// COINS!" are different keys. The translations of this key and of "BEST: " keep
				// the same leading or trailing space in every block, so text joined on that side
				// is spaced alike in each language.
				stringList.Add (" FREE COINS!", " FREE COINS!");
				stringList.Add ("BEST: ", "BEST: ");
				stringList.Add ("TIME", "TIME");
				stringList.Add ("ROULETTE TIME!", "ROULETTE TIME!");
				stringList.Add ("", "");
				stringList.Add (" COINS TO GO!", " COINS TO GO!");
				stringList.Add (" UNLOCKED!", " UNLOCKED!");
				stringList.Add ("RATE THE GAME!", "RATE THE GAME!");
				stringList.Add ("FOLLOW US!", "FOLLOW US!");

				stringList.Add ("Rate the game to help us make it better!", "Rate the game to help us make it better!");
				stringList.Add ("Do you like this game?", "Do you like this game?");
				// Unlike most entries in this block, the value differs from its key. The key is
				// only an identifier here and not the shown text, and the other blocks translate
				// the value rather than the key.
				stringList.Add ("Review it in the app store!", "Review it on Google Play!");
				stringList.Add ("Do you want to visit our Facebook page?", "Do you want to visit our Facebook page?");
				stringList.Add ("Are you sure you want to visit his Facebook page?", "Are you sure you want to visit his Facebook page?");

				stringList.Add ("I ran ", "I ran ");
				stringList.Add (" and unlocked ", " and unlocked ");
				stringList.Add (" on #RetroRunners X2", " on #RetroRunners X2");
			
				stringList.Add ("Here's your gift!", "Here's  your gift!");
				stringList.Add ("Free gift for you!", "Free gift for you!");
				// Singular and plural are separate keys, so choosing between " SECOND" and "
				// SECONDS" for a given count is left to the caller. A lookup of " SECOND" never
				// returns the plural form.
				stringList.Add (" SECOND", " SECOND");
				stringList.Add (" SECONDS", " SECONDS");
				stringList.Add (" MINUTE", " MINUTE");
				stringList.Add (" MINUTES", " MINUTES");
				stringList.Add (" HOUR", " HOUR");
				stringList.Add (" HOURS", " HOURS");
				stringList.Add (" FOR GIFT!", " FOR GIFT!");

				// The if blocks below test lang independently of this switch. For English or
				// Unknown none of them match, so the table stays as built in this case.
				break;
		}

		// The Spanish block uses the same keys as the English block and supplies its own values.
		// While a language is active, the table holds only that language, so there is no per-key
		// fallback to English. A key left out of a block makes lookups of it throw
		// KeyNotFoundException.
		if(lang == SystemLanguage.Spanish)
		{
			stringList.Add ("YES", "SI");
			stringList.Add ("NO", "NO");
			stringList.Add ("START", "EMPEZAR");
			// SETTINGS and OPTIONS map to the same text in this block. Repeated values are
			// allowed; only a repeated key would make Add throw.
			stringList.Add ("SETTINGS", "AJUSTES");
			stringList.Add ("OPTIONS", "AJUSTES");
			stringList.Add ("PURCHASE TIP", "Remover la publicidad!");
			stringList.Add ("Purchase any character to remove all the advertising", "Puedes remover toda la publicidad si comprar cualquier personaje");
			stringList.Add ("Play on landscape mode!", "Jugar en modo paisaje!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Puedes rotacionar su dispositivo para jugar en modo paisaje");
			stringList.Add ("GET WATER!", "COGE EL AGUA!");
			stringList.Add ("SWIPE TO MOVE!", "DESLICE PARA MOVERSE");
			stringList.Add ("GET UP!", "LEVANTAR");
			stringList.Add ("GIVE UP", "DESISTIR");
			stringList.Add ("You have no extra lives", "No hay vidas extras");
			stringList.Add ("Do you want to watch a video to get up?", "Quieres ver un video para levantarse");
			stringList.Add ("RECORD", "GRABAR");
			stringList.Add ("STOP", "PARAR");
			stringList.Add ("COMMUNITY", "COMUNIDAD");
			stringList.Add ("SIGN IN FIRST!", "NECESITAS REGISTRARSE!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Presiona el boton 'Iniciar Play Games' en el menú de opciones");
			stringList.Add ("SIGN IN PLAY GAMES", "INICIAR PLAY GAMES");
			stringList.Add ("SIGN OUT PLAY GAMES", "DESCONECTAR PLAY GAMES");
			stringList.Add ("REVIEW THIS GAME", "EVALUAR EL JUEGO");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUSICA");
			stringList.Add ("ALERTS", "ALERTAS");
			stringList.Add ("RESTORE PURCHASES", "RESTAURAR COMPRAS");
			stringList.Add ("DEVELOPED BY:", "DESARROLLADO POR:");
			stringList.Add (" FREE COINS!", " MONEDAS GRATIS!");
			stringList.Add ("BEST: ", "MEJOR: ");
			stringList.Add ("TIME", "TIEMPO");
			stringList.Add ("ROULETTE TIME!", "HORA DE RULETA!");
			stringList.Add ("", "FALTAN ");
			stringList.Add (" COINS TO GO!", " MONEDAS");
			stringList.Add (" UNLOCKED!", " DESBLOQUEADO!");
			stringList.Add ("RATE THE GAME!", "LE GUSTA EL JUEGO?");
			stringList.Add ("FOLLOW US!", "SIGANOS!");

			stringList.Add ("Rate the game to help us make it better!", "Revisa el juego!");
			stringList.Add ("Do you like this game?", "Le gusta el juego?");
			stringList.Add ("Review it in the app store!", "Revisalo en Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Quieres visitar nuestra página en Facebook?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Estás cierto que quieres visitar el Facebook?");

			stringList.Add ("I ran ", "Corri ");
			stringList.Add (" and unlocked ", " y abri ");
			stringList.Add (" on #RetroRunners X2", " en #RetroRunners X2");
		
			stringList.Add ("Here's your gift!", "Aqui está tu regalo!");
			stringList.Add ("Free gift for you!", "Un regalito para usted!");
			stringList.Add (" SECOND", " SEGUNDO");
			stringList.Add (" SECONDS", " SEGUNDOS");
			stringList.Add (" MINUTE", " MINUTO");
			stringList.Add (" MINUTES", " MINUTOS");
			stringList.Add (" HOUR", " HORA");
			stringList.Add (" HOURS", " HORAS");
			stringList.Add (" FOR GIFT!", " PARA EL REGALO!");
		}

		// Reached only when lang equals this exact value. A second Add of any key inside this
		// block would throw ArgumentException and, because stringList was already replaced, leave
		// the shared table half filled.
		if(lang == SystemLanguage.Portuguese)
		{
			stringList.Add ("YES", "SIM");
			stringList.Add ("NO", "NÂO");
			stringList.Add ("START", "INICIAR");
			stringList.Add ("SETTINGS", "AJUSTES");
			stringList.Add ("OPTIONS", "AJUSTES");
			stringList.Add ("PURCHASE TIP", "DICA DE COMPRA");
			stringList.Add ("Purchase any character to remove all the advertising", "Compre qualquer personagem para remover a publicidade");
			stringList.Add ("Play on landscape mode!", "Jogue em modo paisagem!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Rotacione seu aparelho para mudar a orientação da tela");
			stringList.Add ("GET WATER!", "PEGUE AGUA!");
			stringList.Add ("SWIPE TO MOVE!", "DESLIZE PARA MOVER");
			stringList.Add ("GET UP!", "LEVANTAR");
			stringList.Add ("GIVE UP", "DESISTIR");
			stringList.Add ("You have no extra lives", "Você não tem mais vidas");
			stringList.Add ("Do you want to watch a video to get up?", "Quer ver um vídeo para levantar?");
			stringList.Add ("RECORD", "GRAVAR");
			stringList.Add ("STOP", "PARAR");
			stringList.Add ("COMMUNITY", "COMUNIDADE");
			stringList.Add ("SIGN IN FIRST!", "FAÇA LOGIN ANTES!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Vá ao menu de Opções e pressione o botão 'Entrar no Play Games'");
			stringList.Add ("SIGN IN PLAY GAMES", "ENTRAR NO PLAY GAMES");
			stringList.Add ("SIGN OUT PLAY GAMES", "SAIR DO PLAY GAMES");
			stringList.Add ("REVIEW THIS GAME", "AVALIAR O JOGO");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUSICA");
			stringList.Add ("ALERTS", "ALERTAS");
			stringList.Add ("RESTORE PURCHASES", "RESTAURAR COMPRAS");
			stringList.Add ("DEVELOPED BY:", "DESENVOLVIDO POR:");
			stringList.Add (" FREE COINS!", " MOEDAS GRATIS!");
			stringList.Add ("BEST: ", "MELHOR: ");
			stringList.Add ("TIME", "TEMPO");
			stringList.Add ("ROULETTE TIME!", "HORA DA ROLETA!");
			stringList.Add ("", "FALTAM ");
			stringList.Add (" COINS TO GO!", " MOEDAS");
			stringList.Add (" UNLOCKED!", " DESBLOQUEADO!");
			stringList.Add ("RATE THE GAME!", "GOSTA DO JOGO?");
			stringList.Add ("FOLLOW US!", "SIGA-NOS!");
			
			stringList.Add ("Rate the game to help us make it better!", "Avalie o jogo para nos ajudar a deixá-lo melhor ainda!");
			stringList.Add ("Do you like this game?", "Você gostou do jogo?");
			stringList.Add ("Review it in the app store!", "Avalie o jogo no Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Você quer visitar nossa página do Facebook?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Você tem certeza que quer visitar o Facebook dele?");
			
			stringList.Add ("I ran ", "Eu corri ");
			stringList.Add (" and unlocked ", " e desbloqueei ");
			stringList.Add (" on #RetroRunners X2", " no #RetroRunners X2");

			stringList.Add ("Here's your gift!", "Aqui está seu presente!");
			stringList.Add ("Free gift for you!", "Presente para você!");
			stringList.Add (" SECOND", " SEGUNDO");
			stringList.Add (" SECONDS", " SEGUNDOS");
			stringList.Add (" MINUTE", " MINUTO");
			stringList.Add (" MINUTES", " MINUTOS");
			stringList.Add (" HOUR", " HORA");
			stringList.Add (" HOURS", " HORAS");
			stringList.Add (" FOR GIFT!", " PARA O PRESENTE!");
		}
		// Nothing in SetLanguage checks that a block covers every key. A key added to the English
		// block has to be added to this block and each of the others by hand, or lookups of it
		// fail in those languages.
		if(lang == SystemLanguage.French)
		{
			stringList.Add ("YES", "OUI");
			stringList.Add ("NO", "NON");
			stringList.Add ("START", "DEBUT");
			stringList.Add ("SETTINGS", "PARAMETRES");
			stringList.Add ("OPTIONS", "OPTIONS");
			stringList.Add ("PURCHASE TIP", "CONSEIL D'ACHAT");
			stringList.Add ("Purchase any character to remove all the advertising", "Achetez un caractère à supprimer toute la publicité");
			stringList.Add ("Play on landscape mode!", "Jouer en mode Paysage!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Tournez votre appareil pour jouer en mode Paysage");
			stringList.Add ("GET WATER!", "BUVEZ DE L'EAU!");
			stringList.Add ("SWIPE TO MOVE!", "SWIPE para moteur!");
			stringList.Add ("GET UP!", "SE LEVER!");
			stringList.Add ("GIVE UP", "ABANDONNER");
			stringList.Add ("You have no extra lives", "Vous avez pas de vies");
			stringList.Add ("Do you want to watch a video to get up?", "Voulez-vous regarder une vidéo de se lever?");
			stringList.Add ("RECORD", "RECORD");
			stringList.Add ("STOP", "STOP");
			stringList.Add ("COMMUNITY", "COMMUNAUTE");
			stringList.Add ("SIGN IN FIRST!", "VOUS DEVEZ VOUS IDENTIFIER!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Allez dans le menu des options et appuyez sur le bouton Connexion");
			stringList.Add ("SIGN IN PLAY GAMES", "CONNEXION PLAY GAMES");
			stringList.Add ("SIGN OUT PLAY GAMES", "DECONNEXION PLAY GAMES");
			stringList.Add ("REVIEW THIS GAME", "NOTER CE JEU");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUSIQUE");
			stringList.Add ("ALERTS", "ALERTES");
			stringList.Add ("RESTORE PURCHASES", "RESTAURER ACHATS");
			stringList.Add ("DEVELOPED BY:", "DEVELOPPE PAR:");
			stringList.Add (" FREE COINS!", " PIECES GRATUITES!");
			stringList.Add ("BEST: ", "MEILLEUR: ");
			stringList.Add ("TIME", "TEMPS");
			stringList.Add ("ROULETTE TIME!", "ROULETTE TEMPS!");
			stringList.Add ("", "MANQUANT ");
			stringList.Add (" COINS TO GO!", " PIECES!");
			stringList.Add (" UNLOCKED!", " DEBLOQUE!");
			stringList.Add ("RATE THE GAME!", "AIMEZ-VOUS CE JEU?");
			stringList.Add ("FOLLOW US!", "SUIVEZ-NOUS!");
			
			stringList.Add ("Rate the game to help us make it better!", "Noter le jeu!");
			stringList.Add ("Do you like this game?", "AIMEZ-VOUS LE JEU?");
			stringList.Add ("Review it in the app store!", "Commenter sur Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Voulez-vous visiter notre page Facebook?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Etes-vous sûr que vous voulez visiter sa page Facebook?");
			
			stringList.Add ("I ran ", "Je courus ");
			stringList.Add (" and unlocked ", " et debloque ");
			stringList.Add (" on #RetroRunners X2", " dans le #RetroRunners X2");
			
			stringList.Add ("Here's your gift!", "Voici votre cadeau!");
			stringList.Add ("Free gift for you!", "Cadeau gratuit pour vous!");
			stringList.Add (" SECOND", " SECOND");
			stringList.Add (" SECONDS", " SECONDES");
			stringList.Add (" MINUTE", " MINUTE");
			stringList.Add (" MINUTES", " MINUTES");
			stringList.Add (" HOUR", " HEURE");
			stringList.Add (" HOURS", " HEURES");
			stringList.Add (" FOR GIFT!", " POUR CADEAU!");
		}
		// Built from the same fresh dictionary as every other block, so switching from another
		// language to Italian carries none of the earlier values across.
		if(lang == SystemLanguage.Italian)
		{
			stringList.Add ("YES", "SI");
			stringList.Add ("NO", "NO");
			stringList.Add ("START", "INIZIA");
			stringList.Add ("SETTINGS", "IMPOSTAZIONI");
			stringList.Add ("OPTIONS", "OPZIONI");
			stringList.Add ("PURCHASE TIP", "PROPOSTA DI ACQUISTO");
			stringList.Add ("Purchase any character to remove all the advertising", "Acquistare qualsiasi personaggio per rimuovere tutta la pubblicità");
			stringList.Add ("Play on landscape mode!", "Gioca in modalità Orizzontale!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Ruota il dispositivo per giocare in modalità Orizzontale");
			stringList.Add ("GET WATER!", "BERE ACQUA!");
			stringList.Add ("SWIPE TO MOVE!", "SWIPE PER CONTROLLARE!");
			stringList.Add ("GET UP!", "ALZATI!");
			stringList.Add ("GIVE UP", "DESISTERE");
			// The value here is the English text, stored under the Italian table. With only one
			// language loaded at a time, showing English for a key in this language requires
			// storing it in this block explicitly.
			stringList.Add ("You have no extra lives", "You have no extra lives");
			stringList.Add ("Do you want to watch a video to get up?", "Do you want to watch a video to get up?");
			stringList.Add ("RECORD", "RECORD");
			stringList.Add ("STOP", "STOP");
			stringList.Add ("COMMUNITY", "COMUNITA");
			stringList.Add ("SIGN IN FIRST!", "Sign In!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Vai al menu delle opzioni e premere il pulsante Sign In");
			stringList.Add ("SIGN IN PLAY GAMES", "SIGN IN PLAY GAMES");
			stringList.Add ("SIGN OUT PLAY GAMES", "SIGN OUT PLAY GAMES");
			stringList.Add ("REVIEW THIS GAME", "COMMENTA QUESTO GIOCO");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUSICA");
			stringList.Add ("ALERTS", "AVVISI");
			stringList.Add ("RESTORE PURCHASES", "RIPRISTINARI GLI ACQUISTI");
			stringList.Add ("DEVELOPED BY:", "SVILUPPADO DA:");
			stringList.Add (" FREE COINS!", " MONETE GRATIS!");
			stringList.Add ("BEST: ", "MIGLIORE: ");
			stringList.Add ("TIME", "TEMPO");
			stringList.Add ("ROULETTE TIME!", "ROULETTE!");
			stringList.Add ("", "MANCANO ");
			stringList.Add (" COINS TO GO!", " MONETE!");
			stringList.Add (" UNLOCKED!", " SBLOCCATO!");
			stringList.Add ("RATE THE GAME!", "TI PIACE IL GIOCO?");
			stringList.Add ("FOLLOW US!", "SEGUICI!");
			
			stringList.Add ("Rate the game to help us make it better!", "Rivedere il gioco");
			stringList.Add ("Do you like this game?", "Ti piaci il gioco?");
			stringList.Add ("Review it in the app store!", "Rivedere in Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Volete visitare la nostra pagina di Facebook?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Sei sicuro di voler visitare la nostra pagina di Facebook?");
			
			stringList.Add ("I ran ", "Ho corso ");
			stringList.Add (" and unlocked ", " e sbloccato ");
			stringList.Add (" on #RetroRunners X2", " in #RetroRunners X2");
			
			stringList.Add ("Here's your gift!", "Ecco il tuo regalo!");
			stringList.Add ("Free gift for you!", "Regalo per te!");
			stringList.Add (" SECOND", " SECONDO");
			stringList.Add (" SECONDS", " SECONDI");
			stringList.Add (" MINUTE", " MINUTO");
			stringList.Add (" MINUTES", " MINUTI");
			stringList.Add (" HOUR", " ORA");
			stringList.Add (" HOURS", " ORE");
			stringList.Add (" FOR GIFT!", " PER REGALO!");
		}
		// Keys stay the ASCII English strings even though the values are Japanese, so callers look
		// up the same keys whatever language is loaded.
		if(lang == SystemLanguage.Japanese)
		{
			stringList.Add ("YES", "はい");
			stringList.Add ("NO", "いいえ");
			stringList.Add ("START", "スタート");
			stringList.Add ("SETTINGS", "設定");
			stringList.Add ("OPTIONS", "オプション");
			stringList.Add ("PURCHASE TIP", "ゲーム購入時のポイント");
			stringList.Add ("Purchase any character to remove all the advertising", "キャラクターをどれでも買えば、広告が消えます。");
			stringList.Add ("Play on landscape mode!", "ランドスケープモードでプレイ");
			stringList.Add ("Rotate your device to play on Landscape mode", "ランドスケープモードでプレイするには、デバイスを回転してください。");
			stringList.Add ("GET WATER!", "水をのむ");
			stringList.Add ("SWIPE TO MOVE!", "スワイプで移動");
			stringList.Add ("GET UP!", "立つ");
			stringList.Add ("GIVE UP", "あきらめる");
			stringList.Add ("You have no extra lives", "You have no extra lives");
			stringList.Add ("Do you want to watch a video to get up?", "Do you want to watch a video to get up?");
			stringList.Add ("RECORD", "録画");
			stringList.Add ("STOP", "止める");
			stringList.Add ("COMMUNITY", "コミュニティ");
			stringList.Add ("SIGN IN FIRST!", "先にログインしてください。");
			stringList.Add ("Go to the options menu and press the Sign In button", "オプションメニューへ行き、サインインを押してください。");
			stringList.Add ("SIGN IN PLAY GAMES", "ゲームプレイにサインイン");
			stringList.Add ("SIGN OUT PLAY GAMES", "ゲームプレイにサインアウト");
			stringList.Add ("REVIEW THIS GAME", "ゲームを評価する");
			stringList.Add ("AUDIO", "サウンド");
			stringList.Add ("MUSIC", "音楽");
			stringList.Add ("ALERTS", "お知らせ");
			stringList.Add ("RESTORE PURCHASES", "購入品を復元");
			stringList.Add ("DEVELOPED BY:", "ゲーム開発者:");
			stringList.Add (" FREE COINS!", " 無料コイン");
			stringList.Add ("BEST: ", "最高 ");
			stringList.Add ("TIME", "タイム");
			stringList.Add ("ROULETTE TIME!", "ルーレットタイム!");
			stringList.Add ("", "のこり");
			stringList.Add (" COINS TO GO!", " コイン");
			stringList.Add (" UNLOCKED!", " アンロック");
			stringList.Add ("RATE THE GAME!", "このゲームを気に入って頂けましたか?");
			stringList.Add ("FOLLOW US!", "フォローしてね!");
			
			stringList.Add ("Rate the game to help us make it better!", "より良いゲーム作りのため、ゲームの評価をお願いいたします。");
			stringList.Add ("Do you like this game?", "このゲームを気に入って頂けましたか?");
			stringList.Add ("Review it in the app store!", "レビューを書いて評価してください。");
			stringList.Add ("Do you want to visit our Facebook page?", "Facebookページへ行く");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "かれのFacebookページへ行きますか？");
			
			
			
			stringList.Add ("I ran ", "走り、 ");
			stringList.Add (" and unlocked ", " 人キャラクターをアンロック しました。 ");
			stringList.Add (" on #RetroRunners X2", " #RetroRunners X2");
			
			stringList.Add ("Here's your gift!", "フリーギフトゲット!");
			stringList.Add ("Free gift for you!", "あなたへギフトをプレゼント!");
			// Here " SECOND" and " SECONDS" map to identical text. The caller's singular or plural
			// choice has no visible effect in this language, and the same holds for the minute and
			// hour pairs below.
			stringList.Add (" SECOND", " 秒");
			stringList.Add (" SECONDS", " 秒");
			stringList.Add (" MINUTE", " 分");
			stringList.Add (" MINUTES", " 分");
			stringList.Add (" HOUR", " 時間");
			stringList.Add (" HOURS", " 時間");
			stringList.Add (" FOR GIFT!", " プレゼントまであと");
		}
		// Like every block, it fills the dictionary created at the top of SetLanguage. Switching
		// from German to Dutch goes through a new dictionary, so no German value survives into the
		// Dutch table.
		if(lang == SystemLanguage.German)
		{
			stringList.Add ("YES", "JA");
			stringList.Add ("NO", "NAIN");
			stringList.Add ("START", "START");
			stringList.Add ("SETTINGS", "EINSTELLUNGEN");
			stringList.Add ("OPTIONS", "OPTIONEN");
			stringList.Add ("PURCHASE TIP", "PURCHASE TIP");
			stringList.Add ("Purchase any character to remove all the advertising", "Purchase any character to remove all the advertising");
			stringList.Add ("Play on landscape mode!", "Play on landscape mode!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Rotate your device to play on Landscape mode");
			stringList.Add ("GET WATER!", "HOL WASSER!");
			stringList.Add ("SWIPE TO MOVE!", "SWIPE ZUM BEWEGEN!");
			stringList.Add ("GET UP!", "KOMM HOCH!");
			stringList.Add ("GIVE UP", "GIB AUF");
			stringList.Add ("You have no extra lives", "You have no extra lives");
			stringList.Add ("Do you want to watch a video to get up?", "Do you want to watch a video to get up?");
			stringList.Add ("RECORD", "RECORD");
			stringList.Add ("STOP", "STOP");
			stringList.Add ("COMMUNITY", "COMMUNITY");
			stringList.Add ("SIGN IN FIRST!", "DU MUSST DICH EINLOGGEN!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Gehe ins Optionsmenü und druecke 'Einloggen'");
			stringList.Add ("SIGN IN PLAY GAMES", "EINLOGGEN 'PLAY GAMES'");
			stringList.Add ("SIGN OUT PLAY GAMES", "AUSLOGGEN 'PLAY GAMES'");
			stringList.Add ("REVIEW THIS GAME", "SPIEL BEWERTEN");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUSIK");
			stringList.Add ("ALERTS", "BENACHRICHTIGUNGEN");
			stringList.Add ("RESTORE PURCHASES", "EINKAEUFE WIEDERHERSTELLEN");
			stringList.Add ("DEVELOPED BY:", "ENTWICKELT VON:");
			stringList.Add (" FREE COINS!", " GRATIS MUNZEN!");
			stringList.Add ("BEST: ", "BESTWERT: ");
			stringList.Add ("TIME", "ZEIT");
			stringList.Add ("ROULETTE TIME!", "ZEIT FUR ROULETTE!");
			stringList.Add ("", "");
			stringList.Add (" COINS TO GO!", " MUNZEN NOCH!");
			stringList.Add (" UNLOCKED!", " FREIGESCHALTET!");
			stringList.Add ("RATE THE GAME!", "GEFALLT DIR DAS SPIEL?");
			stringList.Add ("FOLLOW US!", "GIB US EIN FOLLOW!");
			
			stringList.Add ("Rate the game to help us make it better!", "Bewerten Sie das Spiel");
			stringList.Add ("Do you like this game?", "Gefällt Dir das Spiel?");
			stringList.Add ("Review it in the app store!", "Bewerte es im Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Möchtest Du unsere Facebook-Seite besuchen?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Möchtest Du unsere Facebook-Seite besuchen?");
			
			stringList.Add ("I ran ", "Ich lief ");
			stringList.Add (" and unlocked ", " und erhielt ");
			stringList.Add (" on #RetroRunners X2", " in #RetroRunners X2");
			
			stringList.Add ("Here's your gift!", "Hier ist Dein Geschenk!");
			stringList.Add ("Free gift for you!", "Ein Geschenk fuer Dich!");
			stringList.Add (" SECOND", " SEKUNDE");
			stringList.Add (" SECONDS", " SEKUNDEN");
			stringList.Add (" MINUTE", " MINUTE");
			stringList.Add (" MINUTES", " MINUTEN");
			stringList.Add (" HOUR", " STUNDE");
			stringList.Add (" HOURS", " STUNDEN");
			stringList.Add (" FOR GIFT!", " FUER EIN GESCHENK!");
		}
		// Last block. After it, SetLanguage returns with stringList built for lang, and it raises
		// no event or callback. Strings other scripts already read keep the previous language
		// until they look the key up again.
		if(lang == SystemLanguage.Dutch)
		{
			stringList.Add ("YES", "JA");
			stringList.Add ("NO", "NEE");
			stringList.Add ("START", "BEGIN");
			stringList.Add ("SETTINGS", "INSTELLINGEN");
			stringList.Add ("OPTIONS", "OPTIES");
			stringList.Add ("PURCHASE TIP", "PURCHASE TIP");
			stringList.Add ("Purchase any character to remove all the advertising", "Purchase any character to remove all the advertising");
			stringList.Add ("Play on landscape mode!", "Play on landscape mode!");
			stringList.Add ("Rotate your device to play on Landscape mode", "Rotate your device to play on Landscape mode");
			stringList.Add ("GET WATER!", "KRIJG WATER!");
			stringList.Add ("SWIPE TO MOVE!", "WIP UW VINGER TE BEWEGEN!");
			stringList.Add ("GET UP!", "OPSTAAN!");
			stringList.Add ("GIVE UP", "OPGEVEN");
			stringList.Add ("You have no extra lives", "You have no extra lives");
			stringList.Add ("Do you want to watch a video to get up?", "Do you want to watch a video to get up?");
			stringList.Add ("RECORD", "RECORD");
			stringList.Add ("STOP", "STOP");
			stringList.Add ("COMMUNITY", "GEMEENSCHAP");
			stringList.Add ("SIGN IN FIRST!", "JE MOET INLOGGEN!");
			stringList.Add ("Go to the options menu and press the Sign In button", "Ga naar Opties en druk op Inloggen");
			stringList.Add ("SIGN IN PLAY GAMES", "INLOGGEN PLAY GAMES");
			stringList.Add ("SIGN OUT PLAY GAMES", "UITLOGGEN PLAY GAMES");
			stringList.Add ("REVIEW THIS GAME", "BEOORDEEL DIT SPEL!");
			stringList.Add ("AUDIO", "AUDIO");
			stringList.Add ("MUSIC", "MUZIEK");
			stringList.Add ("ALERTS", "NOTIFICATIES");
			stringList.Add ("RESTORE PURCHASES", "RESTORE AANKOPEN");
			stringList.Add ("DEVELOPED BY:", "DEVELOPER DOOR:");
			stringList.Add (" FREE COINS!", " GRATIS MUNTEN!");
			stringList.Add ("BEST: ", "BESTE: ");
			stringList.Add ("TIME", "TIJD");
			stringList.Add ("ROULETTE TIME!", "ROULETTE TIJD!");
			stringList.Add ("", "NOG ");
			stringList.Add (" COINS TO GO!", " MUNTEN!");
			stringList.Add (" UNLOCKED!", " UNLOCKED!");
			stringList.Add ("RATE THE GAME!", "RATE THE GAME!");
			stringList.Add ("FOLLOW US!", "VOLG ONS!");
			
			stringList.Add ("Rate the game to help us make it better!", "Beoordeel het spel");
			stringList.Add ("Do you like this game?", "Vind je het spel leuk?");
			stringList.Add ("Review it in the app store!", "Rate het in de Google Play!");
			stringList.Add ("Do you want to visit our Facebook page?", "Wil je onze Facebook pagina bezoeken?");
			stringList.Add ("Are you sure you want to visit his Facebook page?", "Wilt u naar de Facebook-pagina van Daan bezoeken?");
			
			stringList.Add ("I ran ", "Ik rende ");
			stringList.Add (" and unlocked ", " ontgrendeld ");
			stringList.Add (" on #RetroRunners X2", " op #RetroRunners X2");
			
			stringList.Add ("Here's your gift!", "Hier is uw gift!");
			stringList.Add ("Free gift for you!", "Gratis gift voor u!");
			stringList.Add (" SECOND", " SECONDE");
			stringList.Add (" SECONDS", " SECONDEN");
			stringList.Add (" MINUTE", " MINUUT");
			stringList.Add (" MINUTES", " MINUTEN");
			stringList.Add (" HOUR", " UUR");
			// In this block only the hour pair shares one value for singular and plural; the
			// second and minute pairs keep distinct forms.
			stringList.Add (" HOURS", " UUR");
			stringList.Add (" FOR GIFT!", " VOOR HET GIFT!");
		}
	}
}
