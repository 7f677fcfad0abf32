// Client side of the zentatro pages: masks, Enter as Tab, navigation and the grids' validation.

// The rules of zentatro.Mask.ApplyMask: "@!" is upper case, d/M/y a date, a comma a number with
// that many decimals, otherwise each 9 takes the next digit.
function ApplyMask(value, mask) {
	if (!value) return value;
	if (mask == "@!") return value.toUpperCase();
	if (/[dMy]/.test(mask)) {
		var p = value.split("/");
		if (p.length != 3 || isNaN(p[0]) || isNaN(p[1]) || isNaN(p[2])) return value;
		var y = p[2].length <= 2 ? 2000 + parseInt(p[2], 10) : parseInt(p[2], 10), two = function (n) { return ("0" + n).slice(-2); };
		return mask.replace("dd", two(parseInt(p[0], 10))).replace("MM", two(parseInt(p[1], 10))).replace("yyyy", y).replace("yy", two(y % 100));
	}
	if (mask.indexOf(",") >= 0) {
		var n = parseFloat(value.replace(/\./g, "").replace(",", "."));
		if (isNaN(n)) return value;
		return n.toLocaleString("pt-BR", { minimumFractionDigits: mask.length - mask.indexOf(",") - 1, maximumFractionDigits: mask.length - mask.indexOf(",") - 1 });
	}
	var digits = value.replace(/\D/g, ""), result = "", next = 0;
	if (!digits) return value;
	for (var i = 0; i < mask.length && next < digits.length; i++) result += mask.charAt(i) == "9" ? digits.charAt(next++) : mask.charAt(i);
	return result + digits.substring(next);
}

function OnMaskBlur() {
	var field = window.event && window.event.target;
	if (field && field.getAttribute("mask")) field.value = ApplyMask(field.value, field.getAttribute("mask"));
}

// Enter in a field marked by Utility.SetControlTabOnEnter moves the focus to the next field.
function InitializeClient() {
	var fields = document.querySelectorAll("input, select, textarea, button");
	for (var i = 0; i < fields.length; i++) {
		if (!fields[i].getAttribute("tabonenter")) continue;
		fields[i].onkeydown = function (e) {
			if (e.keyCode != 13) return true;
			var list = Array.prototype.slice.call(fields), next = list[list.indexOf(this) + 1];
			if (next) next.focus();
			return false;
		};
	}
}
window.addEventListener("load", InitializeClient);

// Opens the address in the named window; where the browser refuses that window (pop-up blocking), goes there in this one.
function NavigateTargetByReference(url, target, options) {
	if (!window.open(url, target)) window.location.href = url;
}

// A grid's save buttons (the edit row's UpdateButton, the insert row's PerformInsertButton) post only when the
// checks that validationEngine() attached to the grid pass; Cancel, paging, sorting and filtering are not checked.
function RegisterClientValidateScript() {
	if (!window.jQuery || !jQuery.fn.validationEngine) return;
	jQuery("[data-validation-attached] input[type=submit]").filter("[name$='$UpdateButton'], [name$='$PerformInsertButton']").on("click", function (e) {
		if (!jQuery(this).closest("[data-validation-attached]").validationEngine("validate")) e.preventDefault();
	});
}
