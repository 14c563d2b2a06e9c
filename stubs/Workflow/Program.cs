// Stand-in for the online workflow that records each submitted form as a row of a sheet.
// POST /workflows/{name}/triggers/manual/paths/invoke appends the values of the posted JSON
// object as one row to {name}.csv in the working directory, with the keys as a header when the
// file is new.
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors();
var app = builder.Build();
// The site posts from its own origin, so any origin is allowed.
app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());

app.MapPost("/workflows/{name}/triggers/manual/paths/invoke", async (string name, HttpRequest request) =>
{
    var fields = await JsonSerializer.DeserializeAsync<Dictionary<string, string>>(request.Body);
    var path = name + ".csv";
    var rows = (File.Exists(path) ? "" : Row(fields.Keys)) + Row(fields.Values);
    await File.AppendAllTextAsync(path, rows);
    return Results.Accepted();
});

app.Run();

// Every field is quoted, so a value such as "Gluten, Marisco" stays one field.
static string Row(IEnumerable<string> values) =>
    string.Join(",", values.Select(value => "\"" + value.Replace("\"", "\"\"") + "\"")) + "\n";
