using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using rentedor.Shared;
using Xunit;

namespace rentedor.Tests;

/// <summary>
/// Each test opens a route through the site's App and router, with MainLayout's providers, as
/// the browser does.
/// </summary>
public class SiteTests : IAsyncLifetime
{
    private readonly BunitContext context = new();
    private readonly Dictionary<string, string> settings = new();

    public SiteTests()
    {
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddMudServices();
        context.Services.AddSingleton<IConfiguration>(_ => new ConfigurationBuilder().AddInMemoryCollection(settings).Build());
    }

    public Task InitializeAsync() => Task.CompletedTask;

    // MudBlazor's services are IAsyncDisposable only.
    public async Task DisposeAsync() => await context.DisposeAsync();

    private IRenderedComponent<App> Open(string route)
    {
        context.Services.GetRequiredService<NavigationManager>().NavigateTo(route);
        return context.Render<App>();
    }

    [Fact]
    public void Index_ShowsTheIntroWithLogoThenFourSectionsWithProjectsButton()
    {
        var cut = Open("/");

        Assert.Equal(5, cut.FindAll(".textsLogo").Count);
        Assert.Equal("draromex", cut.Find(".textsLogo img.logo + .quicksandBold").TextContent);
        Assert.Equal(4, cut.FindAll(".textsLogo button").Count(button => button.TextContent == "VER PROYECTOS"));
    }

    [Fact]
    public void Contacto_ListsTwoPhoneLinks()
    {
        var cut = Open("/contacto");

        Assert.Equal(new[] { "tel:+34 600000001", "tel:+34 600000002" }, cut.FindAll("a.mud-list-item").Select(link => link.GetAttribute("href")));
    }

    [Theory]
    [InlineData("/construcciondigital", 11, "NORVINEX", "/images/constru-digital/atocha1.png")]
    [InlineData("/infografiaarquitectonica", 11, "NORVINEX", "/images/info-arq/atocha1.png")]
    [InlineData("/infografiaobracivil", 8, "RALRERO", "/images/info-civil/lorca1.jpg")]
    public void Gallery_ShowsOneCardPerEntry(string route, int cards, string firstSubtitle, string firstImage)
    {
        var cut = Open(route);

        Assert.Equal(cards, cut.FindAll(".mud-card").Count);
        Assert.Contains(firstSubtitle, cut.Find(".mud-card .mud-card-header").TextContent);
        Assert.Contains(firstImage, cut.Find(".mud-card .mud-card-media").GetAttribute("style"));
    }

    [Fact]
    public void AutomatizacionProcesos_ShowsTenCards()
    {
        var cut = Open("/automatizacionprocesos");

        Assert.Equal(10, cut.FindAll(".mud-card").Count);
        Assert.Contains("automatización de procesos", cut.Find(".mud-card").TextContent);
    }

    [Fact]
    public void EnConstruccion_ShowsTheUnderConstructionTexts()
    {
        var cut = Open("/enconstruccion");

        Assert.Equal(new[] { "página en construcción", "disculpa las molestias" }, cut.FindAll(".textsLogo > *").Select(text => text.TextContent));
    }

    [Fact]
    public void Invitacion_EmbedsThePdfInTheEmptyLayout()
    {
        var cut = Open("/invitacion");

        Assert.Single(cut.FindComponents<EmptyLayout>());
        Assert.Empty(cut.FindComponents<MainLayout>());
        Assert.EndsWith("invitacion.pdf", cut.Find("embed[type='application/pdf']").GetAttribute("src"));
    }

    [Fact]
    public async Task Asistencia_PostsTheFourKeysThenThanks()
    {
        using var workflow = Workflow("Asistencia");
        var cut = Open("/asistencia");

        var inputs = cut.FindAll("input.mud-input-slot");
        inputs[0].Change("Ana");
        inputs[1].Change("García");
        inputs[2].Change("ana@example.com");
        cut.Find("div.mud-select > .mud-input-control").Click();
        cut.FindAll(".mud-popover-provider .mud-list-item").Single(item => item.TextContent == "Gluten").Click();
        cut.FindAll(".mud-popover-provider .mud-list-item").Single(item => item.TextContent == "Marisco").Click();
        Send(cut);

        var body = await ReceiveAsync(workflow);
        Assert.Equal(new Dictionary<string, string>
        {
            ["Nombre"] = "Ana",
            ["Apellido"] = "García",
            ["Email"] = "ana@example.com",
            ["Intolerancias-Menu"] = "Gluten, Marisco",
        }, body);
        cut.WaitForAssertion(() => Assert.Contains("GRACIAS!", cut.Markup));
        context.JSInterop.VerifyInvoke("scrollTo");
    }

    [Fact]
    public void Asistencia_RejectsAMalformedEmailAndKeepsSendDisabled()
    {
        var cut = Open("/asistencia");

        var inputs = cut.FindAll("input.mud-input-slot");
        inputs[0].Change("Ana");
        inputs[1].Change("García");
        inputs[2].Change("ana-at-example");

        Assert.Contains("La dirección de email es inválida", cut.Markup);
        Assert.True(cut.FindAll("button").Single(button => button.TextContent == "ENVIAR").HasAttribute("disabled"));
    }

    [Fact]
    public async Task Autobuses_PostsNamesAndTickedBusesThenThanks()
    {
        using var workflow = Workflow("Autobuses");
        var cut = Open("/autobuses");

        var inputs = cut.FindAll("input.mud-input-slot");
        inputs[0].Change("Luis");
        inputs[1].Change("Pérez");
        inputs[2].Change("Eva");
        inputs[3].Change("Ruiz");
        var boxes = cut.FindAll("input[type='checkbox']");
        boxes[0].Change(true);
        boxes[2].Change(true);
        Send(cut);

        var body = await ReceiveAsync(workflow);
        Assert.Equal(new Dictionary<string, string>
        {
            ["Nombre"] = "Luis",
            ["Apellido"] = "Pérez",
            ["Nombre-Pareja"] = "Eva",
            ["Apellido-Pareja"] = "Ruiz",
            ["Autobus Hoteles - Iglesia"] = "SI",
            ["Autobus Campanario - Medellin"] = "",
            ["Autobus Medellin - Campanario"] = "SI",
        }, body);
        cut.WaitForAssertion(() => Assert.Contains("GRACIAS!", cut.Markup));
    }

    private static void Send(IRenderedComponent<App> cut) =>
        cut.WaitForElement("button:not([disabled]) .mud-button-label").ParentElement.Click();

    /// <summary>
    /// Listens on a free loopback port and points the workflow's setting at it.
    /// </summary>
    private HttpListener Workflow(string name)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        settings[$"Workflows:{name}"] = $"http://127.0.0.1:{port}/workflows/{name}/triggers/manual/paths/invoke";
        return listener;
    }

    private static async Task<Dictionary<string, string>> ReceiveAsync(HttpListener listener)
    {
        var request = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("application/json; charset=utf-8", request.Request.ContentType);
        var body = await JsonSerializer.DeserializeAsync<Dictionary<string, string>>(request.Request.InputStream);
        request.Response.StatusCode = 202;
        request.Response.Close();
        return body;
    }
}
