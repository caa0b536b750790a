// Stand-in for the script engine program that ScriptProcess drives: it reads one JSON request
// line from standard input and writes one JSON reply line, until standard input closes. Only
// JavaScript is run, with Jint; its command-line arguments are ignored.
using System;
using System.Text.Json;
using Jint;

string? line;
while ((line = Console.ReadLine()) != null)
{
    string reply;
    try
    {
        JsonElement request = JsonDocument.Parse(line).RootElement;
        string? language = request.GetProperty("Language").GetString();
        if (!string.Equals(language, "JavaScript", StringComparison.OrdinalIgnoreCase))
        {
            throw new NotSupportedException("Unsupported language: " + language);
        }

        // The request's JSON values are JavaScript literals, so they become the script's globals
        // as they stand, and JSON.stringify gives back what the script left in them.
        Engine engine = new Engine();
        engine.Execute("var inputs = " + request.GetProperty("Inputs").GetRawText()
            + "; var outputs = new Array(" + request.GetProperty("OutputCount").GetInt32() + ").fill(null)"
            + "; var state = " + request.GetProperty("State").GetRawText()
            + "; var sharedState = " + request.GetProperty("SharedState").GetRawText() + ";");
        engine.Execute(request.GetProperty("Script").GetString() ?? "");
        reply = engine.Evaluate("JSON.stringify({ Ok: true, Outputs: outputs, State: state, SharedState: sharedState })").AsString();
    }
    catch (Exception e)
    {
        reply = JsonSerializer.Serialize(new { Ok = false, Error = e.Message });
    }

    Console.WriteLine(reply);
}
