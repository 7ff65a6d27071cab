/*
 * Defines the overlay data model and the validators that check it. A layout has background
 * settings and a list of positioned text blocks, and catalog templates describe blocks that can be
 * added. Each validator walks the data in order and stops at the first problem, returning a
 * Russian message through the out parameter, or an empty string on success. DocumentOverlayEditor
 * calls both from its setters.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cyriren.Presentation.Elements;

public sealed record DocumentOverlayLayout
{
	public string BackgroundUrl { get; init; } = string.Empty;

	public double BackgroundOpacity { get; init; } = 1;

	public string BackgroundFit { get; init; } = "fill";

	public string BackgroundPosition { get; init; } = "center center";

	public IReadOnlyList<DocumentOverlayBlock> Blocks { get; init; } =
		 Array.Empty<DocumentOverlayBlock>();
}

public sealed record DocumentOverlayBlock
{
	public string Id { get; init; } = string.Empty;

	public string Type { get; init; } = "text";

	public string Text { get; init; } = string.Empty;

	/// <summary>
	/// Position needs only to be finite, so negative XMm or YMm passes. Width and height must also
	/// be above zero.
	/// </summary>
	public double XMm { get; init; }

	public double YMm { get; init; }

	public double WidthMm { get; init; }

	public double HeightMm { get; init; }

	/// <summary>
	/// Must be finite and above zero.
	/// </summary>
	public double FontSizePt { get; init; } = 12;

	/// <summary>
	/// Must be six or eight hex digits after '#', in either letter case.
	/// </summary>
	public string Color { get; init; } = "#111827";

	public string TextAlign { get; init; } = "center";
}

public sealed record DocumentOverlayBlockTemplate
{
	public string Id { get; init; } = string.Empty;

	public string Type { get; init; } = "text";

	public string Text { get; init; } = string.Empty;

	public string Icon { get; init; } = "DescriptionLines";
}

internal static class DocumentOverlayLayoutValidator
{
	/// <summary>
	/// Checks run from the layout-level fields down to each block. ids collects the ids already
	/// accepted, so repeats are caught; for blocks a, b, a, the third fails and its id is named in
	/// the message.
	/// </summary>
	public static bool TryValidate(DocumentOverlayLayout layout, out string error)
	{
		if (layout is null)
		{
			error = "Макет отсутствует";
			return false;
		}

		// Only null is rejected; the text of the address is not checked.
		if (layout.BackgroundUrl is null)
		{
			error = "Адрес фона макета некорректен";
			return false;
		}

		// IsFinite is needed because NaN fails both comparisons and would pass the range pattern
		// alone.
		if (!double.IsFinite(layout.BackgroundOpacity) ||
			 layout.BackgroundOpacity is < 0 or > 1)
		{
			error = "Прозрачность фона должна быть числом от 0 до 1";
			return false;
		}

		if (layout.BackgroundFit is not ("contain" or "cover" or "fill" or "none" or "scale-down"))
		{
			error = "Режим заполнения фона некорректен";
			return false;
		}

		// Position must be exactly one of nine horizontal-then-vertical keyword pairs separated by
		// a single space.
		if (layout.BackgroundPosition is not
			 ("left top" or "center top" or "right top" or
			  "left center" or "center center" or "right center" or
			  "left bottom" or "center bottom" or "right bottom"))
		{
			error = "Выравнивание фона некорректно";
			return false;
		}

		if (layout.Blocks is null)
		{
			error = "Список блоков макета отсутствует";
			return false;
		}

		var ids = new HashSet<string>();
		foreach (DocumentOverlayBlock block in layout.Blocks)
		{
			// An id is added only after its block passes, so the set holds only earlier valid ids.
			if (!TryValidateBlock(block, ids, out error)) return false;

			ids.Add(block.Id);
		}

		error = string.Empty;
		return true;
	}

	static bool TryValidateBlock(
		DocumentOverlayBlock block,
		IReadOnlySet<string> ids,
		out string error)
	{
		if (block is null)
		{
			error = "Макет содержит некорректный блок";
			return false;
		}

		string id = block.Id;
		if (string.IsNullOrWhiteSpace(id))
		{
			error = "У блока отсутствует ID";
			return false;
		}

		if (ids.Contains(id))
		{
			error = $"ID блока «{id}» встречается несколько раз";
			return false;
		}

		if (!double.IsFinite(block.XMm) || !double.IsFinite(block.YMm) ||
			 !double.IsFinite(block.WidthMm) || !double.IsFinite(block.HeightMm))
		{
			error = $"Блок «{id}» содержит некорректную геометрию";
			return false;
		}

		// For example, WidthMm 0 or HeightMm -1 fails here even though both are finite.
		if (block.WidthMm <= 0 || block.HeightMm <= 0)
		{
			error = $"Размеры блока «{id}» должны быть положительными";
			return false;
		}

		// Only "text" is known. This message names the type, not the block id.
		if (block.Type != "text")
		{
			error = $"Тип блока «{block.Type}» неизвестен";
			return false;
		}

		if (block.Text is null)
		{
			error = $"Текст блока «{id}» некорректен";
			return false;
		}

		if (!double.IsFinite(block.FontSizePt) || block.FontSizePt <= 0)
		{
			error = $"Размер шрифта блока «{id}» некорректен";
			return false;
		}

		if (block.TextAlign is not ("left" or "center" or "right"))
		{
			error = $"Выравнивание текста блока «{id}» некорректно";
			return false;
		}

		// Examples: "#1a2B3c" and "#1a2b3cff" pass, while "#abc" and "#12345" fail.
		if (block.Color is null ||
			 !Regex.IsMatch(block.Color, @"^#[\da-f]{6}(?:[\da-f]{2})?$", RegexOptions.IgnoreCase))
		{
			error = $"Цвет блока «{id}» должен быть в формате #RRGGBB или #RRGGBBAA";
			return false;
		}

		error = string.Empty;
		return true;
	}
}

internal static class DocumentOverlayCatalogValidator
{
	/// <summary>
	/// Uses the same first-failure scheme as the layout check, but HashSet.Add detects and records
	/// a duplicate id in one step. An empty catalog passes.
	/// </summary>
	public static bool TryValidate(
		IReadOnlyList<DocumentOverlayBlockTemplate> catalog,
		out string error)
	{
		var ids = new HashSet<string>();
		foreach (DocumentOverlayBlockTemplate template in catalog)
		{
			if (template is null)
			{
				error = "Каталог содержит некорректный шаблон";
				return false;
			}

			if (string.IsNullOrWhiteSpace(template.Id))
			{
				error = "У шаблона блока отсутствует ID";
				return false;
			}

			if (!ids.Add(template.Id))
			{
				error = $"ID шаблона блока «{template.Id}» встречается несколько раз";
				return false;
			}

			if (template.Type != "text")
			{
				error = $"Тип шаблона блока «{template.Type}» неизвестен";
				return false;
			}

			if (template.Text is null)
			{
				error = $"Текст шаблона блока «{template.Id}» некорректен";
				return false;
			}

			// Icon must not be blank, while Text may be empty as long as it isn't null.
			if (string.IsNullOrWhiteSpace(template.Icon))
			{
				error = $"Иконка шаблона блока «{template.Id}» отсутствует";
				return false;
			}
		}

		error = string.Empty;
		return true;
	}
}
