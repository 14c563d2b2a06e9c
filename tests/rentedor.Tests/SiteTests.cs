/*
 * Renders each route through bUnit with MudBlazor services, loose JS interop and an in-memory
 * configuration, then checks the resulting markup. The form tests open a loopback HttpListener and
 * store its url in the settings dictionary that backs IConfiguration. They then fill the inputs by
 * position and click ENVIAR twice, answering the first post with 500 and the second with 202, and
 * compare the JSON body each time. Workflow must be called before Open, because the configuration
 * is built from settings when IConfiguration is first resolved.
 */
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
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own context and service
    /// container.
    /// </summary>
    private readonly BunitContext context = new();
    /// <summary>
    /// Starts empty; Workflow adds a Workflows:{name} entry before the configuration is built.
    /// </summary>
    private readonly Dictionary<string, string> settings = new();

    public SiteTests()
    {
        // A cold run on a busy machine can take longer than bUnit's 1 s default to render.
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        // In loose mode, JS calls that were not set up return defaults instead of throwing, and
        // they are still recorded for VerifyInvoke.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddMudServices();
        // The factory delays building until first resolve, so entries added by Workflow after this
        // constructor are still included.
        context.Services.AddSingleton<IConfiguration>(_ => new ConfigurationBuilder().AddInMemoryCollection(settings).Build());
    }

    public Task InitializeAsync() => Task.CompletedTask;

    // MudBlazor's services are IAsyncDisposable only.
    public async Task DisposeAsync() => await context.DisposeAsync();

    private IRenderedComponent<App> Open(string route)
    {
        // Navigating before rendering makes the router inside App pick this route on its first
        // render.
        context.Services.GetRequiredService<NavigationManager>().NavigateTo(route);
        return context.Render<App>();
    }

    [Fact]
    public void Index_ShowsTheIntroWithLogoThenFourSectionsWithProjectsButton()
    {
        var cut = Open("/");

        // Five blocks: the intro with the logo plus four sections.
        Assert.Equal(5, cut.FindAll(".textsLogo").Count);
        Assert.Equal("draromex", cut.Find(".textsLogo img.logo + .quicksandBold").TextContent);
        Assert.Equal(4, cut.FindAll(".textsLogo button").Count(button => button.TextContent == "VER PROYECTOS"));
    }

    [Fact]
    public void Contacto_ListsTwoPhoneLinks()
    {
        var cut = Open("/contacto");

        // Compares the hrefs in page order, so swapping the two links fails the test.
        Assert.Equal(new[] { "tel:+34 600000001", "tel:+34 600000002" }, cut.FindAll("a.mud-list-item").Select(link => link.GetAttribute("href")));
    }

    [Theory]
    [InlineData("/construcciondigital", 11, "NORVINEX", "/images/constru-digital/atocha1.png")]
    [InlineData("/infografiaarquitectonica", 11, "NORVINEX", "/images/info-arq/atocha1.png")]
    [InlineData("/infografiaobracivil", 8, "RALRERO", "/images/info-civil/lorca1.jpg")]
    public void Gallery_ShowsOneCardPerEntry(string route, int cards, string firstSubtitle, string firstImage)
    {
        var cut = Open(route);

        // Each gallery route renders one card per entry; the first card's header and image style
        // identify the gallery.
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

        // Exactly these two direct children, in this order.
        Assert.Equal(new[] { "página en construcción", "disculpa las molestias" }, cut.FindAll(".textsLogo > *").Select(text => text.TextContent));
    }

    [Fact]
    public void Invitacion_EmbedsThePdfInTheEmptyLayout()
    {
        var cut = Open("/invitacion");

        // This route renders inside EmptyLayout, not MainLayout.
        Assert.Single(cut.FindComponents<EmptyLayout>());
        Assert.Empty(cut.FindComponents<MainLayout>());
        Assert.EndsWith("invitacion.pdf", cut.Find("embed[type='application/pdf']").GetAttribute("src"));
    }

    [Fact]
    public async Task Asistencia_PostsTheFourKeysThenThanks()
    {
        using var workflow = Workflow("Asistencia");
        var cut = Open("/asistencia");

        Fill(cut, "Ana", "García", "ana@example.com");
        // Clicking the select opens its list into the popover provider, which is where the items
        // can be found; picking both gives the joined value "Gluten, Marisco".
        cut.Find("div.mud-select > .mud-input-control").Click();
        cut.FindAll(".mud-popover-provider .mud-list-item").Single(item => item.TextContent == "Gluten").Click();
        cut.FindAll(".mud-popover-provider .mud-list-item").Single(item => item.TextContent == "Marisco").Click();

        await SendAsync(cut, workflow, new Dictionary<string, string>
        {
            ["Nombre"] = "Ana",
            ["Apellido"] = "García",
            ["Email"] = "ana@example.com",
            ["Intolerancias-Menu"] = "Gluten, Marisco",
        });
        // The page scrolls after the thanks are shown.
        context.JSInterop.VerifyInvoke("scrollTo");
    }

    [Fact]
    public void Asistencia_RejectsAMalformedEmailAndKeepsSendDisabled()
    {
        var cut = Open("/asistencia");

        Fill(cut, "Ana", "García", "ana-at-example");

        Assert.Contains("La dirección de email es inválida", cut.Markup);
        // The send button stays disabled while the email fails validation.
        Assert.True(cut.FindAll("button").Single(button => button.TextContent == "ENVIAR").HasAttribute("disabled"));
    }

    [Fact]
    public async Task Autobuses_PostsNamesAndTickedBusesThenThanks()
    {
        using var workflow = Workflow("Autobuses");
        var cut = Open("/autobuses");

        Fill(cut, "Luis", "Pérez", "Eva", "Ruiz");
        // Ticks the first and third boxes; the expected body gives "SI" for ticked buses and an
        // empty string for the unticked middle one.
        var boxes = cut.FindAll("input[type='checkbox']");
        boxes[0].Change(true);
        boxes[2].Change(true);

        await SendAsync(cut, workflow, new Dictionary<string, string>
        {
            ["Nombre"] = "Luis",
            ["Apellido"] = "Pérez",
            ["Nombre-Pareja"] = "Eva",
            ["Apellido-Pareja"] = "Ruiz",
            ["Autobus Hoteles - Iglesia"] = "SI",
            ["Autobus Campanario - Medellin"] = "",
            ["Autobus Medellin - Campanario"] = "SI",
        });
    }

    private static void Fill(IRenderedComponent<App> cut, params string[] values)
    {
        // Values go to inputs by position, so they must be given in page order.
        var inputs = cut.FindAll("input.mud-input-slot");
        for (var i = 0; i < values.Length; i++)
        {
            inputs[i].Change(values[i]);
        }
    }

    /// <summary>
    /// Clicks ENVIAR once the form enables it and checks the body that reaches the workflow. The
    /// workflow fails the first time, so the form shows an error and keeps ENVIAR; the second
    /// time it accepts, and the GRACIAS! button shows.
    /// </summary>
    private static async Task SendAsync(IRenderedComponent<App> cut, HttpListener workflow, Dictionary<string, string> expected)
    {
        // The selector matches the label span, so ParentElement is the button; waiting covers the
        // form enabling it after validation.
        cut.WaitForElement("button:not([disabled]) .mud-button-label").ParentElement.Click();
        // A 500 answer makes the post fail, so the page must show the error and not the thanks.
        Assert.Equal(expected, await ReceiveAsync(workflow, 500));
        cut.WaitForAssertion(() => Assert.Contains("No se ha podido enviar", cut.Markup));
        Assert.DoesNotContain("GRACIAS!", cut.Markup);

        // The button is clicked again for the retry, and this time the post is accepted with 202.
        cut.WaitForElement("button:not([disabled]) .mud-button-label").ParentElement.Click();
        Assert.Equal(expected, await ReceiveAsync(workflow, 202));
        cut.WaitForAssertion(() => Assert.Contains("GRACIAS!", cut.Markup));
    }

    /// <summary>
    /// Listens on a free loopback port and points the workflow's setting at it.
    /// </summary>
    private HttpListener Workflow(string name)
    {
        // Port 0 lets the OS pick a free port; the probe is stopped to release it so HttpListener
        // can bind the same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // The url path matches the route of the workflow stub.
        settings[$"Workflows:{name}"] = $"http://127.0.0.1:{port}/workflows/{name}/triggers/manual/paths/invoke";
        return listener;
    }

    private static async Task<Dictionary<string, string>> ReceiveAsync(HttpListener listener, int status)
    {
        // The timeout makes a form that never posts fail the test instead of hanging it.
        var request = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
        // StringContent built with UTF-8 and application/json sends exactly this header.
        Assert.Equal("application/json; charset=utf-8", request.Request.ContentType);
        var body = await JsonSerializer.DeserializeAsync<Dictionary<string, string>>(request.Request.InputStream);
        request.Response.StatusCode = status;
        // Closing sends the status back to the waiting form.
        request.Response.Close();
        return body;
    }
}
