using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds one string per language and writes the chosen one into the Text component on the same
/// object, together with the font for that language.
/// </summary>
public class LanguageToText : MonoBehaviour
{
    [Tooltip("делаем размер массива равным нужному количеству языков в игре, где текст под номером 0 будет русский, под номером 1 в массиве будет английский язык и т.д.")]
    public string[] AllLanguage;//Сюда вставляем текст для всех языков
    /// <summary>
    /// Функция запускается из Menu, и меняет текст для выбранного языка
    /// </summary>
    /// <param name="NumberLanguage">Номер выбранного языка</param>
    public void ChangeLanguage(int NumberLanguage,Font FontLanguage)
    {
        Text TextToChange = gameObject.GetComponent<Text>();//Беру компонент "Text" - это сам текст, его мы будем менять
        // NumberLanguage indexes AllLanguage directly, so the array needs an entry for every
        // language number the menu can pass, or this throws.
        TextToChange.text = AllLanguage[NumberLanguage];//Меняем каждый выбранный текст в Menu на выбранный
        TextToChange.font = FontLanguage;//меняем шрифт
    }
}
