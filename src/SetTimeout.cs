using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs named commands after a delay, in frame time. Commands that are not recognised are logged as
/// errors.
/// </summary>
public class SetTimeout : MonoBehaviour {
    public static SetTimeout one;
    // Все задержки
    List<CommandTime> queue = new List<CommandTime>();
	
    void Awake() {
		one = this;
    }

    /// <summary>
    /// "GameOverNextLetter" and "InitGame reload" are accepted but do nothing.
    /// </summary>
    void RunCommand(string command) {
        if(command == "Walk") {
                Durak.GameLogic.Walk();
        }
        else if (command == "Razdaem") {
                Durak.GameLogic.Razdaem();
        }
        else if (command == "Beret myhand") {
                Durak.GameLogic.Beret(Durak.GameLogic.myHand);
        }
        else if (command == "Sbrasivaem") {
                Durak.GameLogic.Sbrasivaem();
        }
        else if (command == "GameOverNextLetter") {
        }
        else if (command == "MoguLiOtbitsa") {
                Durak.GameLogic.MoguLiOtbitsa();
        }
        else if (command == "AppLoadMenu") {
                Application.LoadLevel("menu");
        }
        else if (command == "InitGame reload") {
        }
        else {
            Debug.LogError("Unknow command : " + command);
        }
    }

    public static void Set(string command, float time) {
        one.queue.Add(new CommandTime(command, time));
    }
    void Start() {
        one = this;
    }

    /// <summary>
    /// The queue is rebuilt each frame with each waiting command's time reduced once by the
    /// frame's time. The loop reads queue.Count each pass, so a command that a due command queues
    /// with Set is carried over. A command runs on the first frame after its time reaches 0 or
    /// below.
    /// </summary>
    void Update() {
        List<CommandTime> buffer = new List<CommandTime>();
        for(int i = 0; i < queue.Count; i++) {
            CommandTime og = queue[i];
            if(og.time > 0) {
                og.SetTime(og.time - Time.deltaTime);
                buffer.Add(og);
            } else {
                RunCommand(og.command);
            }
        }
        queue = buffer;
    }

    public struct CommandTime {
        public string command;
        public float time;
    

        public CommandTime(string command, float time) {
            this.command = command;
            this.time = time;
        }
        public void SetTime(float time){
            this.time=time;
        }
    }
}
