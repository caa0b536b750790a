/*
 * Runs one JavaScript snippet twice on a single ScriptProcess engine, feeding each reply's State
 * into the next call, then prints four resource labels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using ScriptHost;

string enginePath = Path.Combine(AppContext.BaseDirectory, "ScriptEngine");
using ScriptProcess engine = new ScriptProcess(enginePath, false, message => Console.WriteLine("log: " + message));

// With inputs 6 and 7 the outputs are 13 and 42, and state.runs reads 1, then 2.
const string script = "outputs[0] = inputs[0] + inputs[1]; outputs[1] = inputs[0] * inputs[1]; state.runs = (state.runs || 0) + 1;";
// A null state reaches the script as an empty object, so state.runs starts from undefined and
// (undefined || 0) + 1 gives 1.
Dictionary<string, object?>? state = null;
for (int run = 1; run <= 2; run++)
{
    // The first reply's State is handed to the second call, as the logic node keeps it between runs.
    ScriptResponse response = engine.Execute("JavaScript", script, new object[] { 6, 7 }, 2, 5, state, null);
    state = response.State;
    Console.WriteLine("run " + run + ": outputs " + string.Join(", ", response.Outputs!) + "; state " + JsonConvert.SerializeObject(state));
}

Console.WriteLine(StringResources.Script + " / " + StringResources.Inputs + " / " + StringResources.Outputs + " / " + StringResources.Timeout__s_);
