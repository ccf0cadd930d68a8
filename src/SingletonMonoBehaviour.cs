/*
 * Gives a component type T a static Instance that finds the scene's T on first access and caches
 * it per T; when none exists it logs an error and returns null.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour
        where T : MonoBehaviour
{
    // インスタンスを格納する変数
    // 各派生クラスの中で newしないようにprivateにする
    static T instance;

    // 外部からアクセスされる窓口
    // ゲッターのみ実装
    public static T Instance
    {
        get {
            // A destroyed Unity object compares equal to null, so a destroyed instance is searched
            // for again.
            if (instance == null) {
                // まず各派生クラス内でアタッチしているものを探していく
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null) {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }
            return instance;
        }
    }
}
