/*
 * Keeps a list of marker active types and resolves names to entries, matching case-insensitively
 * after trimming. A name not found in the list is tried as the code 0, 1 or 2 (or blank); that
 * seeds the Active, Unvisited and Visited types as needed and returns the mapped one. Otherwise
 * the caller chooses between null and a default entry, which is appended once, so lookups can grow
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace InteractiveMap
{
  public class MarkerActiveTypesManager
  {
    public const string DEFAULT_ACTIVETYPE_NAME = "DEFAULT_ACTIVETYPE";
    public List<MarkerActiveType> MarkerActiveTypes
    {
      get { return m_MarkerActiveTypes; }
      // Replacing the list drops any seeded or default entries added earlier.
      set { m_MarkerActiveTypes = value; }
    }

    public MarkerActiveType GetActiveTypeByName(string activeTypeName, bool needDefault)
    {
      // A null name throws here, because Trim is called on it.
      activeTypeName = activeTypeName.Trim();
      foreach (MarkerActiveType aType in m_MarkerActiveTypes)
      {
        if (String.Compare(aType.Name, activeTypeName, true) == 0)
          return aType;
      }
      // Example: "1" matches no entry named "1", so the three types are seeded and Visited is
      // returned.
      MarkerActiveType oldActiveType = GetOldActiveType(activeTypeName);
      if (oldActiveType != null) 
      {
        // The seeded entry is already in the list, so this check keeps it from being added twice.
        if (!m_MarkerActiveTypes.Contains(oldActiveType))
          m_MarkerActiveTypes.Add(oldActiveType);
        return oldActiveType;
      }
      else if (!needDefault)
        return null;
      else
      {
        // The default is added at the first miss; later misses find that entry.
        if (GetActiveTypeByName(DEFAULT_ACTIVETYPE_NAME, false) == null)
          m_MarkerActiveTypes.Add(DefaultMarkerActiveType);
        // Recursion ends because the default in the list matches by name.
        return GetActiveTypeByName(DEFAULT_ACTIVETYPE_NAME, true);
      }
    }

    private MarkerActiveType GetOldActiveType(string oldActiveTypeIndex)
    {
      switch (oldActiveTypeIndex)
      {
        case "":
        case "0":
        case "1":
        case "2":
          MarkerActiveType at = GetActiveTypeByName("Active", false);
          if (at == null)
          {
            at = new MarkerActiveType();
            at.Name = "Active";
            at.Caption = "Активный";
            at.Color = Color.Yellow;
            m_MarkerActiveTypes.Add(at);
          }

          MarkerActiveType un = GetActiveTypeByName("Unvisited", false);
          if (un == null)
          {
            un = new MarkerActiveType();
            un.Name = "Unvisited";
            un.Caption = "Непосещенный";
            un.Color = Color.White;
            m_MarkerActiveTypes.Add(un);
          }

          MarkerActiveType vi = GetActiveTypeByName("Visited", false);
          if (vi == null)
          {
            vi = new MarkerActiveType();
            vi.Name = "Visited";
            vi.Caption = "Посещенный";
            vi.Color = Color.Green;
            m_MarkerActiveTypes.Add(vi);
          }
          break;
      }
      // Mapping: 0 or blank gives Unvisited, 1 gives Visited and 2 gives Active. Any other name
      // gives null, which sends the caller to its default handling.
      switch (oldActiveTypeIndex)
      {
        case "":
        case "0":
          return GetActiveTypeByName("Unvisited", true);
        case "1":
          return GetActiveTypeByName("Visited", true);
        case "2":
          return GetActiveTypeByName("Active", true);
        default:
          return null;
      }
    }

    /// <summary>
    /// Builds a new instance on each read, so no two reads return the same object.
    /// </summary>
    public static MarkerActiveType DefaultMarkerActiveType
    {
      get
      {
        MarkerActiveType r = new MarkerActiveType();
        r.Caption = "По умолчанию";
        r.Name = DEFAULT_ACTIVETYPE_NAME;
        r.Color = Color.White;
        return r;
      }
    }

    private List<MarkerActiveType> m_MarkerActiveTypes = new List<MarkerActiveType>();

  } 
}
