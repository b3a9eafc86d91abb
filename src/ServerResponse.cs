using System;

using UnityEngine;

/// <summary>
/// Turns a finished WWW into a status code and text. The code is parsed from the STATUS response
/// header.
/// </summary>
public class ServerResponse
{
	public string m_ErrorContent;
	public string m_TextContent;
	public int m_StatusCode;
	
	public ServerResponse(WWW i_WWW)
	{
		//Chosen error solution
		if(i_WWW.text.StartsWith("<!DOCTYPE"))
		{
			// An HTML page body is reported as 503 with empty content, so callers never parse
			// HTML.
			m_StatusCode = 503;
			m_ErrorContent = string.Empty;
			m_TextContent = string.Empty;
		}
		else
		{
			//Default solution
			m_StatusCode = 200;
			
			//Find status code
			if(i_WWW.responseHeaders.ContainsKey("STATUS"))
			{
				GetStatusCode(i_WWW.responseHeaders["STATUS"]);
			}
			//No responses for a request means that the request terminarted unnaturally - server probably timed out during request processing
			else if(i_WWW.responseHeaders.Count == 0)
			{
				// No headers at all means 0, which ServerErrorHandler treats as a disconnect.
				m_StatusCode = 0;
			}
			
			//Find errors
			if(string.IsNullOrEmpty(i_WWW.error))
			{
				m_ErrorContent = null;
				m_TextContent = WWW.UnEscapeURL(i_WWW.text);
			}
			else
			{
				// An error without a status header becomes 0 so it is never taken as success. A
				// parsed non-200 code is kept.
				if(m_StatusCode == 200)
				{
					m_StatusCode = 0;
				}
				
				m_ErrorContent = WWW.UnEscapeURL(i_WWW.error);
				m_TextContent = WWW.UnEscapeURL(i_WWW.text);
			}
		}
	}

	void GetStatusCode(string i_Text)
	{
		// Example: HTTP/1.1 404 Not Found
		var codeSplits = i_Text.Split(new string[]{" "}, StringSplitOptions.None);

		if(codeSplits.Length > 2)
		{
			// "HTTP/1.1 404 Not Found" gives 404. "HTTP/1.1 200" has only two parts and gives -1.
			// A non-numeric code throws.
			m_StatusCode = int.Parse(codeSplits[1]);
		}
		else
		{
			m_StatusCode = -1;
		}
	}
}
