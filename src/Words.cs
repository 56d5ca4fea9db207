/*
 * Holds the game's UI strings as public static fields, starting in English, and overwrites them in
 * place for one language code. SetLocalization is the only method that changes them; callers read
 * the fields afterwards, as the scene label scripts do in Start. Unknown codes and codes with
 * empty cases leave the current strings untouched. Calling it with DE and then EN leaves the
 * German strings in place.
 */
using UnityEngine;


public class Words : MonoBehaviour
{

	#region Переменные
	/// <summary>
	/// Stores the last code passed, recognized or not; it starts as "undef", so IsLocalRU is false
	/// until a code is set.
	/// </summary>
	private static string _localization = "undef";
	/// <summary>
	/// The \n breaks the title onto two lines in the label.
	/// </summary>
	public static string game_name = "Durak \nCard Fun";
	public static string play = "PLAY";
	public static string setting = "Settings";
	public static string dead_heat = "Dead heat!";
	public static string you_win = "You won!";
	public static string game_over = "Game Over!";
	public static string take = "take";
	public static string skip = "skip";
	public static string music = "Music";
	public static string sound = "Sound";
	public static string back = "Back";
	public static string pause = "pause";
	public static string again = "again";
	public static string menu = "menu";
	public static string once_more = "Replay";
	public static string new_game = "New Game";
	public static string continue_ = "Continue";
	#endregion
	
	#region Методы
	
	// Проверка Локализации на Русский
	public static bool IsLocalRU(){
		// Exact, case-sensitive compare: "ru" returns false.
		return (_localization == "RU")? true:false;
	}
	public static void SetLocalization(string nLocalization)
	{
		// Recorded before the switch, so any code is remembered even when no strings change for
		// it.
		_localization = nLocalization;
		switch(nLocalization)
		{
		// No changes, since the English strings are the initial values; this holds only if no
		// other language was applied earlier.
		case "EN":
			break;
		// Sets sixteen strings; game_name keeps its current value, as in the ZH, JA, RU and KO
		// cases.
		case "DE":
			setting = "Einstellungen";
			game_over = "Game Over";
			play = "SPIELEN";
			dead_heat = "Todesschlag";
			take = "nehmen";
			skip = "springen";
			music = "Musik";
			sound = "Sound";
			back = "Zurück";
			pause = "Pause";
			again = "Wiederholen";
			menu = "Menu";
			you_win = "Sie gewinnen!";
			once_more ="Neu spielen";
			new_game = "Neues Spiel";
			continue_ = "Weiterspielen";
			break;
		// Sets all seventeen strings including game_name, as do the ES, PT and FR cases.
		case "IT":
			setting = "Impostazioni";
			game_over = "Game Over";
			game_name = "Durak Gioco \nDivertente";
			play = "GIOCO";
			dead_heat = "Patta!";
			take = "prendere";
			skip = "saltare";
			music = "musica";
			sound = "suono";
			back = "Indietro";
			pause = "pausa";
			again = "di nuovo";
			menu = "menu";
			you_win = "Hai vinto!";
			once_more ="di nuovo";
			new_game = "Nuovo Gioco";
			continue_ = "Continua";
			break;
		case "ES":
			setting = "Ajustes";
			game_over = "Fin Del Juego";
			game_name = "Durak Juego \n De Cartas";
			play = "JUGAR";
			dead_heat = "¡Empate!";
			take = "tomar";
			skip = "saltarse";
			music = "Música";
			sound = "Sonido";
			back = "Volver";
			pause = "pausa";
			again = "reintentar";
			menu = "menú";
			you_win = "Usted gana!";
			once_more ="Rejugar";
			new_game = "Nuevo juego";
			continue_ = "Continuar";
			break;
		case "PT":
			setting = "Configurações";
			game_over = "Game Over";
			game_name = "Durak jogo \nengraçado";
			play = "JOGAR";
			dead_heat = "Empate!";
			take = "tomar";
			skip = "pular";
			music = "Música";
			sound = "Som";
			back = "Atrás";
			pause = "pausa";
			again = "outra vez";
			menu = "menu";
			you_win = "Você ganha!";
			once_more ="Repetição";
			new_game = "Novo Jogo";
			continue_ = "Continuar";
			break;
		// Empty case: every string keeps whatever value it already had.
		case "PL":
			break;
		case "FR":
			setting = "Paramètres";
			game_over = "Fin Du Jeu!";
			game_name = "Durak \nCard Fun";
			play = "JOUER";
			dead_heat = "Ex-aequo!";
			take = "Prener";
			skip = "Sauter";
			music = "Musique";
			sound = "Son";
			back = "En arrière";
			pause = "Pause";
			again = "De nouveau";
			menu = "Menu";
			you_win = "Vous avez gagné!";
			once_more ="Recommencer";
			new_game = "Nouveau jeu";
			continue_ = "Continuer";
			break;
		case "ZH":
			setting = "设置";
			game_over = "游戏结束!";
			play = "玩";
			dead_heat = "热死了！";
			take = "拿";
			skip = "略过";
			music = "音乐";
			sound = "声音";
			back = "回退";
			pause = "暂停";
			again = "重新";
			menu = "选项";
			you_win = "你赢了!";
			once_more ="重新玩";
			new_game = "新的游戏";
			continue_ = "继续";
			break;
		case "JA":
			setting = "設定";
			game_over = "ゲームオーバー!";
			play = "プレー";
			dead_heat = "デッドヒート";
			take = "取る";
			skip = "スキップ";
			music = "音楽";
			sound = "音";
			back = "バック";
			pause = "一服";
			again = "もう一度";
			menu = "メニュー";
			you_win = "あなたは勝つ！";
			once_more ="リプレイ";
			new_game = "新しいゲーム";
			continue_ = "続ける";
			break;
		// After this case _localization is "RU", the only value for which IsLocalRU returns true.
		case "RU":
			setting = "Настройки";
			game_over = "Конец игры!";
			play = "ИГРАТЬ";
			dead_heat = "Ничья";
			take = "взять";
			skip = "пропустить";
			music = "музыка";
			sound = "звуки";
			back = "назад";
			pause = "пауза";
			again = "сначала";
			menu = "меню";
			you_win = "Вы выиграли!";
			once_more ="Ещё разок";
			new_game = "Новая игра";
			continue_ = "Продолжить";
			break;
		case "KO":	
			setting = "설정";
			game_over = "게임 오버!";
			play = "시작!";
			dead_heat = "데드 히트!";
			take = "받다";
			skip = "건너뛰다";
			music = "음악";
			sound = "음성";
			back = "뒤로";
			pause = "중지";
			again = "다시";
			menu = "메뉴";
			you_win = "당신은 승리!";
			once_more ="재시작";
			new_game = "새로운 게임";
			continue_ = "계속";
			break;
		case "TR":
			break;
		// No device language maps to HI, so this code can only arrive as the first entry of the
		// supported list; the same holds for MK and FO.
		case "HI":
			break;
		case "DA":
			break;
		case "NB":
			break;
		case "MK":
			break;
		case "FO":
			break;
		}
	}
	#endregion
}
