/*
 * Wraps one Chapter array under the property chapter.
 */
using UnityEngine;

public class ChatperConfig {
    public ChatperConfig() { }

    public Chapter[] chapter { get; set; }
}
