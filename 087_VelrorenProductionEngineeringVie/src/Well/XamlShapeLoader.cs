/*
 * Finds wellbore schematic shapes by stencil and shape name, loading stencil resource dictionaries
 * only when they are first needed. The constructor maps stencil file names to component URIs,
 * taken from the stencils assembly's compiled resources plus one local stencil. LoadStencil
 * normalizes a name, then loads and caches the dictionary at its URI. The public GetShape cleans
 * and aliases the names and calls GetShapeInternal, which tries a fixed series of stencil
 * variants, with a packer retry and a tubing fallback after it.
 */
namespace Velroren.Production.Engineering.Views.Well
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Reflection;
  using System.Resources;
  using System.Windows;

  using Velroren.Ocean.UI.WellboreSchematic;

  public class XamlShapeLoader
  {
    /// <summary>
    /// Stencil folder three levels above the application base directory; GetShapeInternal looks
    /// here only after the embedded variants have failed.
    /// </summary>
    private readonly string stencilsFolder = AppDomain.CurrentDomain.BaseDirectory + @"..\..\..\Stencils";

    /// <summary>
    /// Dictionaries that have loaded, keyed by normalized name, so each later request is served
    /// from here.
    /// </summary>
    private readonly Dictionary<string, ResourceDictionary> stencils;
    /// <summary>
    /// LoadStencil can load only names that have a key here.
    /// </summary>
    private readonly Dictionary<string, Uri> stencilUris;

    public XamlShapeLoader()
    {
      stencils = new Dictionary<string, ResourceDictionary>();
      stencilUris = new Dictionary<string, Uri>();

      try
      {
        Assembly myAssembly = Assembly.Load("Velroren.Ocean.UI.WellboreSchematic.Stencils");
        using (Stream stream = myAssembly.GetManifestResourceStream("Velroren.Ocean.UI.WellboreSchematic.Stencils.g.resources"))
        {
          if (stream != null)
          {
            using (var reader = new ResourceReader(stream))
            {
              foreach (System.Collections.DictionaryEntry entry in reader)
              {
                string name = (string)entry.Key;
                // Compiled XAML is stored as .baml, so the keys are renamed to match the .xaml
                // names that GetShape builds.
                name = name.Replace("baml", "xaml");
                stencilUris.Add(name, new Uri("/Velroren.Ocean.UI.WellboreSchematic.Stencils;component/" + name, UriKind.RelativeOrAbsolute));
              }
            }
          }
        }

        Uri uri = new Uri("/Velroren.Production.Engineering.Views;component/Well/WellboreSchematic/WellboreSchematicStencils.xaml", UriKind.RelativeOrAbsolute);
        // This key is already in LoadStencil's normalized form, so Wellbore Schematic Stencils
        // (NONE).xaml resolves to this local dictionary.
        stencilUris.Add("wellboreschematicstencils(none).xaml", uri);
      }
      catch (Exception)
      {
      }
    }

    public Shape GetShape(string stencilName, string shapeName, WellboreItemView viewType)
    {
      // Removes any view suffix so that GetShapeInternal can add its own; for example, Packers
      // (HALF) becomes Packers.
      stencilName = stencilName.Replace(" (QUARTER)", string.Empty);
      stencilName = stencilName.Replace(" (HALF)", string.Empty);
      stencilName = stencilName.Replace(" (FULL)", string.Empty);
      stencilName = stencilName.Replace(" (NONE)", string.Empty);
      stencilName = stencilName.Trim();

      if (stencilName == "Well-bore Configuration")
      {
        stencilName = "Wellbore Configuration";
      }
      else if (stencilName == "Reservoir Monitoring and Control")
      {
        stencilName = "Reservoir Monitoring & Control";
      }
      else if (stencilName == "Liner Hangers and Accessories")
      {
        stencilName = "Liner Hangers & Accessories";
      }

      if (shapeName == "Production Tubing")
      {
        shapeName = "Tubing";
      }
      else if (shapeName == "Quantum X")
      {
        shapeName = "QmaX Packer";
      }

      Shape shape = GetShapeInternal(stencilName, shapeName, viewType);

      // For packer stencils, retries with " Packer" added to the shape name.
      if (shape == null && stencilName.Contains("Packers"))
      {
        shape = GetShapeInternal(stencilName, shapeName + " Packer", viewType);
      }

      if (shape == null)
      {
        // Last fallback is the Tubing shape for this view, and the result is still null if that is
        // missing too.
        shape = this.GetShape("Tubing (" + viewType.ToString() + ").xaml", "Tubing");
      }

      return shape;
    }

    /// <summary>
    /// Tries, in order, the view-specific stencil, then QUARTER, FULL, the unsuffixed name, a file
    /// in the stencil folder, and QUARTER again; the first non-null shape is used.
    /// </summary>
    private Shape GetShapeInternal(string stencilName, string shapeName, WellboreItemView viewType)
    {
      Shape shape = this.GetShape(stencilName + " (" + viewType.ToString() + ").xaml", shapeName);
      if (shape == null)
      {
        shape = this.GetShape(stencilName + " (QUARTER).xaml", shapeName);
      }

      if (shape == null)
      {
        shape = this.GetShape(stencilName + " (FULL).xaml", shapeName);
      }

      if (shape == null)
      {
        shape = this.GetShape(stencilName + ".xaml", shapeName);
      }

      if (shape == null)
      {
        FileInfo fileInfo = new FileInfo(this.stencilsFolder + @"\" + stencilName + ".xaml");
        if (!fileInfo.Exists)
        {
          fileInfo = new FileInfo(this.stencilsFolder + @"\" + stencilName + " (" + viewType.ToString() + ").xaml");
        }

        if (!fileInfo.Exists)
        {
          fileInfo = new FileInfo(this.stencilsFolder + @"\" + stencilName + " (QUARTER).xaml");
        }

        // The full path goes through the same normalization, so it resolves only if stencilUris
        // holds that path with its spaces removed and in lowercase.
        shape = this.GetShape(fileInfo.FullName, shapeName);
      }

      if (shape == null)
      {
        shape = this.GetShape(stencilName + " (QUARTER).xaml", shapeName);
      }

      return shape;
    }

    public ResourceDictionary LoadStencil(string stencilName)
    {
      // For example, Liner Hangers & Accessories (FULL).xaml becomes
      // linerhangersandaccessories(full).xaml.
      stencilName = stencilName.Replace(" ", string.Empty).ToLowerInvariant();
      stencilName = stencilName.Replace("&", "and");

      if (stencils.ContainsKey(stencilName))
      {
        return stencils[stencilName];
      }

      ResourceDictionary dict = null;

      if (stencilUris.ContainsKey(stencilName))
      {
        dict = new ResourceDictionary();
        try
        {
          // Setting Source parses the XAML; if that throws, null is returned and nothing is
          // cached, so a later call tries again.
          dict.Source = stencilUris[stencilName];
          if (!stencils.ContainsKey(stencilName))
          {
            stencils.Add(stencilName.Trim(), dict);
          }
        }
        catch (Exception)
        {
          dict = null;
        }
      }

      return dict;
    }

    private Shape GetShape(string resourceName, string shapeName)
    {
      ResourceDictionary dict = this.LoadStencil(resourceName);

      if (dict != null)
      {
        // Shape keys combine the stencil file name without its extension and the shape name, for
        // example Tubing (QUARTER)/Tubing, and the raw resourceName is used here rather than the
        // normalized one.
        return dict[Path.GetFileNameWithoutExtension(resourceName) + "/" + shapeName.Trim()] as Shape;
      }

      return null;
    }
  }
}
