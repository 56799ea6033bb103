/*
 * Wraps text by inserting CRLF breaks once a line passes a character limit.
 */
using UnityEngine;
using galrerel;

public static class Helper {

	public static string FormatText(string _text, int _maxCharacterPerLine){
		int charCount = 0;
		string resultString = string.Empty;
		for(int i=0; i <_text.Length; i++){
			charCount++;
			char character = _text[i];
			if(charCount>_maxCharacterPerLine){
				// Past the limit, a break follows the next space or listed punctuation mark; Thai
				// also breaks once past limit+2, and Japanese breaks at once. With limit 10, "an
				// example text" breaks after the space at character 11.
				if(character==' ' || character == '-' || character == '!' || character == '、' || character == '。' || character == '…' || character == '、' || charCount> (_maxCharacterPerLine+2) && Language.GetCurrentLocale().LanguageCode == "th" || Language.GetCurrentLocale().LanguageCode == "ja" && charCount > (_maxCharacterPerLine -15)){
					resultString += character;
					resultString += "\r\n";
					charCount = 0;
				}
				else{
					resultString += character;
				}
			}else{
				resultString += character;
			}
		}
		return resultString;
	}
}
